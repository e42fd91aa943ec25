using Zenroren.MDFe.Domain.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Interfaces
{
    /// <summary>
    /// Adicionar and Resolver return no saved result; their tasks complete after the commit, or
    /// after the notification is added to the argument.
    /// </summary>
    public interface INotificacaoSistemaService : IDisposable
    {
        Task Adicionar(NotificacaoSistema notificacaoSistema);
        Task Resolver(NotificacaoSistema notificacaoSistema);
        /// <summary>
        /// Marks every open notification as resolved in one call.
        /// </summary>
        Task ResolverTodos();
        Task<NotificacaoSistema> ObterPorId(long id);
        Task<IEnumerable<NotificacaoSistema>> ObterNaoResolvidas();
        Task<IEnumerable<NotificacaoSistema>> ObterTodos();
    }
}
