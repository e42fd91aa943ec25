/*
 * Repository contract for ConfiguracaoTela with update but no add, plus async lookup by int id and
 * of all records.
 */
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Interfaces
{
    public interface IConfiguracaoTelaRepository : IRepository<ConfiguracaoTela>
    {
        void Alterar(ConfiguracaoTela config);

        Task<ConfiguracaoTela> ObterPorId(int id);
        Task<System.Collections.Generic.IEnumerable<ConfiguracaoTela>> ObterTodos();
    }
}
