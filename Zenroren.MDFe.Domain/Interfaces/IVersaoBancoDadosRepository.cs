/*
 * Declares access to VersaoBancoDados and VersaoApp. Alterar and ExecuteScript are synchronous,
 * ExecuteScript takes the script text, and the database and app versions are read asynchronously.
 */
using Zenroren.MDFe.Domain.Models;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Interfaces
{
    public interface IVersaoBancoDadosRepository : IRepository<VersaoBancoDados>
    {
        void Alterar(VersaoBancoDados vbd);
        void ExecuteScript(string script);
        Task<VersaoBancoDados> ObterPorId(int id);
        Task<VersaoBancoDados> ObterVersaoBD();
        Task<VersaoApp> ObterVersaoApp();
    }
}
