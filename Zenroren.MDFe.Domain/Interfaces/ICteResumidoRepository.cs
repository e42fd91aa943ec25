/*
 * Persistence contract for CteResumido on top of IRepository. Writes take one entity or a
 * sequence, and async reads cover key, id, active records, all records, company plus emission
 * period, paging and a per-company count.
 */
using Zenroren.MDFe.Domain.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Interfaces
{
    /// <summary>
    /// Summarized CT-e persistence, one or many at a time.
    /// </summary>
    public interface ICteResumidoRepository : IRepository<CteResumido>
    {
        void Adicionar(CteResumido cteResumido);
        void Alterar(CteResumido cteResumido);
        void Adicionar(IEnumerable<CteResumido> cteResumidos);
        void Alterar(IEnumerable<CteResumido> cteResumidos);

        Task<CteResumido> ObterPorChave(string chave);
        Task<CteResumido> ObterPorId(long id);
        Task<IEnumerable<CteResumido>> ObterTodosAtivos();
        Task<IEnumerable<CteResumido>> ObterTodos();
        Task<IEnumerable<CteResumido>> ObterPorEmpresaEPeriodo(long empresaId, System.DateTime dataEmissaoInicial, System.DateTime dataEmissaoFinal);
        /// <summary>
        /// Same company and emission-date filter as ObterPorEmpresaEPeriodo, in a separate variant
        /// named for including the XML.
        /// </summary>
        Task<IEnumerable<CteResumido>> ObterPorEmpresaEPeriodoComXml(long empresaId,
            System.DateTime dataEmissaoInicial, System.DateTime dataEmissaoFinal);
        /// <summary>
        /// Inputs are a page number and a record count per page; the contract does not fix whether
        /// pages start at 0 or 1.
        /// </summary>
        Task<IEnumerable<CteResumido>> ObterPorPaginacao(int empresaId, int pagina, int qtdeRegistro);
        Task<long> QtdeCtePorEmpresa(int empresaId);
    }
}
