/*
 * Stores and updates the general settings record through a repository and commits each change
 * through the repository's unit of work. New records are saved only when their Flunt notifications
 * are empty. For changes, the stored record is loaded by id, the incoming values are copied onto
 * it, and it is saved only if it is still valid. A missing record is reported as a notification on
 * the object the caller passed in. Adicionar, Alterar and AlterarEmailEnvioAutomatico return void,
 * so callers get no task to await and cannot tell when the commit finishes.
 */
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Services
{
    public class ConfiguracaoGeralServico: IConfiguracaoGeralServico
    {
        private readonly IConfiguracaoGeralRepository _configuracaoGeralRepository;

        public ConfiguracaoGeralServico(IConfiguracaoGeralRepository configuracaoGeralRepository)
        {
            _configuracaoGeralRepository = configuracaoGeralRepository;
        }

        /// <summary>
        /// An invalid record is neither saved nor reported here; the caller reads its notifications
        /// to learn why.
        /// </summary>
        public async void Adicionar(ConfiguracaoGeral configuracaoGeral)
        {
            if (configuracaoGeral.Valid)
            {
                _configuracaoGeralRepository.Adicionar(configuracaoGeral);

                await _configuracaoGeralRepository.UnitOfWork.Commit();
            }
        }

        public async void Alterar(ConfiguracaoGeral configuracaoGeral)
        {
            // The caller's object carries only the id and the new values; the tracked entity comes
            // from the repository.
            var configuracaoGeralResultado = await _configuracaoGeralRepository.ObterPorId(configuracaoGeral.Id);

            // The lookup failure is added to the caller's object, not thrown, so the caller must
            // check that object's notifications after the call.
            if (configuracaoGeralResultado == null)
            {
                configuracaoGeral.AddNotification(
                        "configuração Geral",
                        "Configuração geral não localizada para alteração");
                return;
            }

            // Copies every editable field from the incoming object, so any field the caller leaves
            // unset overwrites the stored value.
            configuracaoGeralResultado.Alterar(configuracaoGeral.CaminhoSalvarXml, configuracaoGeral.CaminhoSchemas, 
                   configuracaoGeral.CaminhoDownloadDAS, configuracaoGeral.TimeOut, configuracaoGeral.SecurityProtocolType, 
                   configuracaoGeral.MenuLateralAberto, configuracaoGeral.SempreVisualizarNaBarraTarefaz,
                   configuracaoGeral.EmailEnvioAutomatico, configuracaoGeral.EmailEnvioXmls, 
                   configuracaoGeral.SalvarTodosDfesBaixados, configuracaoGeral.ForcarVisualizarZenrorenId);

            // Checks validity on the loaded entity after the copy, because the copied values may
            // have made it invalid.
            if (configuracaoGeralResultado.Valid)
            {
                _configuracaoGeralRepository.Alterar(configuracaoGeralResultado);

                await _configuracaoGeralRepository.UnitOfWork.Commit();
            }
        }

        /// <summary>
        /// Same flow as Alterar, but only EmailEnvioAutomatico is copied and every other stored
        /// setting is kept.
        /// </summary>
        public async void AlterarEmailEnvioAutomatico(ConfiguracaoGeral configuracaoGeral)
        {
            var configuracaoGeralResultado = await _configuracaoGeralRepository.ObterPorId(configuracaoGeral.Id);

            if (configuracaoGeralResultado == null)
            {
                configuracaoGeral.AddNotification(
                        "configuração Geral",
                        "Configuração geral não localizada para alteração");
                return;
            }

            configuracaoGeralResultado.AlterarEmailEnvioAutomatico(configuracaoGeral.EmailEnvioAutomatico);

            if (configuracaoGeralResultado.Valid)
            {
                _configuracaoGeralRepository.Alterar(configuracaoGeralResultado);

                await _configuracaoGeralRepository.UnitOfWork.Commit();
            }
        }

        public async Task<ConfiguracaoGeral> ObterPorId(int id)
        {
            return await _configuracaoGeralRepository.ObterPorId(id);
        }

        public async Task<IEnumerable<ConfiguracaoGeral>> ObterTodos()
        {
            return await _configuracaoGeralRepository.ObterTodos();
        }

        /// <summary>
        /// Disposes the injected repository, so this service must be its only user.
        /// </summary>
        public void Dispose()
        {
            _configuracaoGeralRepository?.Dispose();
        }
    }
}
