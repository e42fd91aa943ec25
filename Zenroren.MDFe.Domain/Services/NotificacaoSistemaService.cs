/*
 * Adds, resolves and queries system notifications through a repository, committing each change
 * through the repository's unit of work. Single changes follow a load, change, validate and save
 * order. A lookup failure is reported as a notification on the caller's object. The bulk resolve
 * marks every unresolved notification with one shared batch stamp and saves them in one commit.
 */
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Services
{
    public class NotificacaoSistemaService: INotificacaoSistemaService
    {
        private readonly INotificacaoSistemaRepository _notificacaoSistemaRepository;

        public NotificacaoSistemaService(INotificacaoSistemaRepository notificacaoSistemaRepository)
        {
            _notificacaoSistemaRepository = notificacaoSistemaRepository;
        }

        /// <summary>
        /// The returned task completes after the commit. An invalid notification is neither added
        /// nor reported.
        /// </summary>
        public async Task Adicionar(NotificacaoSistema notificacaoSistema)
        {
            if (notificacaoSistema.Valid)
            {
                _notificacaoSistemaRepository.Adicionar(notificacaoSistema);

                await _notificacaoSistemaRepository.UnitOfWork.Commit();
            }
        }

        /// <summary>
        /// If no notification has the given id, the failure is added to the caller's object using
        /// the same key and text as the general settings service, and nothing is saved.
        /// </summary>
        public async Task Resolver(NotificacaoSistema notificacaoSistema)
        {
            var notificacaoSistemaResult = await _notificacaoSistemaRepository.ObterPorId(notificacaoSistema.Id);

            if (notificacaoSistemaResult == null)
            {
                notificacaoSistema.AddNotification(
                        "configuração Geral",
                        "Configuração geral não localizada para alteração");
                return;
            }

            // Only the resolution description is taken from the caller's object; all other fields
            // keep their stored values.
            notificacaoSistemaResult.Resolver(notificacaoSistema.DescricaoResolucao);

            if (notificacaoSistemaResult.Valid)
            {
                _notificacaoSistemaRepository.Alterar(notificacaoSistemaResult);

                await _notificacaoSistemaRepository.UnitOfWork.Commit();
            }
        }

        public async Task ResolverTodos()
        {
            var notificacaoSistemas = await _notificacaoSistemaRepository.ObterNaoResolvidas();

            // A 14-digit local-time stamp from year down to second; all notifications resolved in
            // this call share it, so they can be found as one batch.
            var loteResolvido = DateTime.Now.ToString("yyyyMMddHHmmss");

            foreach (var item in notificacaoSistemas)
            {
                item.Resolver("Resolveu todos lote: " + loteResolvido );
            }

            // The whole collection is saved in one call and one commit; with no unresolved
            // notifications both still run on an empty set.
            _notificacaoSistemaRepository.Alterar(notificacaoSistemas);

            await _notificacaoSistemaRepository.UnitOfWork.Commit();
        }

        public async Task<NotificacaoSistema> ObterPorId(long id)
        {
            return await _notificacaoSistemaRepository.ObterPorId(id);
        }

        public async Task<IEnumerable<NotificacaoSistema>> ObterTodos()
        {
            return await _notificacaoSistemaRepository.ObterTodos();
        }

        public async Task<IEnumerable<NotificacaoSistema>> ObterNaoResolvidas()
        {
            return await _notificacaoSistemaRepository.ObterNaoResolvidas();
        }

        public void Dispose()
        {
            _notificacaoSistemaRepository?.Dispose();
        }
    }
}
