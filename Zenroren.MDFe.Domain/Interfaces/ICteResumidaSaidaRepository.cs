using System.Collections.Generic;
using System.Threading.Tasks;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;

namespace Zenroren.MDFe.Domain.Interfaces
{
    /// <summary>
    /// Outgoing summarized CT-e documents, one or many at a time; parameter names say nfe but the
    /// types are CT-e.
    /// </summary>
    public interface ICteResumidaSaidaRepository : IRepository<CteResumidoSaida>
    {
        void Adicionar(CteResumidoSaida nfeResumidaSaida);
        void Alterar(CteResumidoSaida nfeResumidaSaida);
        void Adicionar(IEnumerable<CteResumidoSaida> nfeResumidas);
        void Alterar(IEnumerable<CteResumidoSaida> nfeResumidas);

        /// <summary>
        /// Lookup needs both key and company, as the same key may exist under more than one
        /// company.
        /// </summary>
        Task<CteResumidoSaida> ObterPorChaveEmpresaId(string chave, int empresaId);
        Task<CteResumidoSaida> ObterPorId(long id);
        /// <summary>
        /// Loads documents of one company in an emission period together with their XML.
        /// </summary>
        Task<IEnumerable<CteResumidoSaida>> ObterPorEmpresaEPeriodoComXmls(long empresaId,
            System.DateTime dataEmissaoInicial, System.DateTime dataEmissaoFinal);
        Task<IEnumerable<CteResumidoSaida>> ObterTodosAtivos();
        Task<IEnumerable<CteResumidoSaida>> ObterTodos();
        /// <summary>
        /// Paging by page number and record count per page.
        /// </summary>
        Task<IEnumerable<CteResumidoSaida>> ObterPorPaginacao(int empresaId, int pagina, int qtdeRegistro);
        /// <summary>
        /// Count for one company; the name says Nfe but the type counted is CteResumidoSaida.
        /// </summary>
        Task<long> QtdeNfeSaidaPorEmpresa(int empresaId);
    }
}
