using Zenroren.MDFe.Domain.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Interfaces
{
    /// <summary>
    /// Adicionar and Resolver are synchronous and return nothing, so callers get no saved result
    /// from them.
    /// </summary>
    public interface INotificacaoSistemaService : IDisposable
    {
        void Adicionar(NotificacaoSistema notificacaoSistema);
        void Resolver(NotificacaoSistema notificacaoSistema);
        /// <summary>
        /// Marks every open notification as resolved in one call.
        /// </summary>
        Task ResolverTodos();
        Task<NotificacaoSistema> ObterPorId(long id);
        Task<IEnumerable<NotificacaoSistema>> ObterNaoResolvidas();
        Task<IEnumerable<NotificacaoSistema>> ObterTodos();
    }
}
