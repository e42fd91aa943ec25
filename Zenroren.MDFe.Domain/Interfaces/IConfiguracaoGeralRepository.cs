/*
 * Repository contract for ConfiguracaoGeral on top of IRepository, with synchronous add and update
 * and asynchronous lookup by long id or of all records.
 */
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Interfaces
{
    public interface IConfiguracaoGeralRepository : IRepository<ConfiguracaoGeral>
    {
        void Adicionar(ConfiguracaoGeral configuracaoGeral);
        void Alterar(ConfiguracaoGeral configuracaoGeral);

        Task<ConfiguracaoGeral> ObterPorId(long id);
        Task<System.Collections.Generic.IEnumerable<ConfiguracaoGeral>> ObterTodos();
    }
}
