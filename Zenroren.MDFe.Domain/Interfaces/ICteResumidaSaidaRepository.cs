/*
 * Persistence contract for CteResumidoSaida on top of IRepository, where each write takes either
 * one entity or a sequence and every read returns a Task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;

namespace Zenroren.MDFe.Domain.Interfaces
{
    /// <summary>
    /// Outgoing summarized CT-e documents, one or many at a time.
    /// </summary>
    public interface ICteResumidaSaidaRepository : IRepository<CteResumidoSaida>
    {
        void Adicionar(CteResumidoSaida cteResumidoSaida);
        void Alterar(CteResumidoSaida cteResumidoSaida);
        void Adicionar(IEnumerable<CteResumidoSaida> cteResumidosSaida);
        void Alterar(IEnumerable<CteResumidoSaida> cteResumidosSaida);

        /// <summary>
        /// Unlike ICteResumidoRepository, the key lookup here also filters by company id.
        /// </summary>
        Task<CteResumidoSaida> ObterPorChaveEmpresaId(string chave, int empresaId);
        Task<CteResumidoSaida> ObterPorId(long id);
        /// <summary>
        /// Takes a long company id and an emission-date range, while the paging and count members
        /// take the company id as int.
        /// </summary>
        Task<IEnumerable<CteResumidoSaida>> ObterPorEmpresaEPeriodoComXmls(long empresaId,
            System.DateTime dataEmissaoInicial, System.DateTime dataEmissaoFinal);
        Task<IEnumerable<CteResumidoSaida>> ObterTodosAtivos();
        Task<IEnumerable<CteResumidoSaida>> ObterTodos();
        /// <summary>
        /// Inputs are a page number and a record count per page; the contract does not fix whether
        /// pages start at 0 or 1.
        /// </summary>
        Task<IEnumerable<CteResumidoSaida>> ObterPorPaginacao(int empresaId, int pagina, int qtdeRegistro);
        /// <summary>
        /// Count for one company.
        /// </summary>
        Task<long> QtdeCteSaidaPorEmpresa(int empresaId);
    }
}
