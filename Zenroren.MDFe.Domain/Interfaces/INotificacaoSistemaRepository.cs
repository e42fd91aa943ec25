/*
 * Declares storage access for NotificacaoSistema. Add and alter are synchronous, and only Alterar
 * has a batch overload. Lookups by id, of unresolved notifications and of all notifications are
 * asynchronous.
 */
using Zenroren.MDFe.Domain.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Interfaces
{
    public interface INotificacaoSistemaRepository : IRepository<NotificacaoSistema>
    {
        void Adicionar(NotificacaoSistema notificacaoSistema);
        void Alterar(NotificacaoSistema notificacaoSistema);
        void Alterar(IEnumerable<NotificacaoSistema> notificacoesSistema);
        Task<NotificacaoSistema> ObterPorId(long id);
        Task<IEnumerable<NotificacaoSistema>> ObterNaoResolvidas();
        Task<IEnumerable<NotificacaoSistema>> ObterTodos();
    }
}
