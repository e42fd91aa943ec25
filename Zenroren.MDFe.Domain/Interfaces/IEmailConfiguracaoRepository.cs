/*
 * Repository contract for EmailConfiguracao on top of IRepository, with synchronous add and update
 * and asynchronous lookup by long id or of all records.
 */
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Interfaces
{
    public interface IEmailConfiguracaoRepository : IRepository<EmailConfiguracao>
    {
        void Adicionar(EmailConfiguracao emailConfiguracao);
        void Alterar(EmailConfiguracao emailConfiguracao);

        Task<EmailConfiguracao> ObterPorId(long id);
        Task<System.Collections.Generic.IEnumerable<EmailConfiguracao>> ObterTodos();
    }
}
