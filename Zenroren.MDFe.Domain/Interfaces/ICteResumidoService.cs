/*
 * Disposable service contract for CteResumido. Its add methods are async and return the added
 * entity or entities, unlike the repository's void writes. It also assigns a DFe label and offers
 * lookups, paging and counts.
 */
using Zenroren.MDFe.Domain.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Interfaces
{
    public interface ICteResumidoService : IDisposable
    {
        Task<CteResumido> Adicionar(CteResumido cteResumido);
        Task<IEnumerable<CteResumido>> Adicionar(IEnumerable<CteResumido> cteResumidos);

        Task DefinirEtiquetaDfe(CteResumido cteResumido);

        Task<CteResumido> ObterPorId(int id);
        Task<CteResumido> ObterPorChave(string chave);
        Task<IEnumerable<CteResumido>> ObterPorEmpresaEPeriodo(long id, DateTime dataEmissaoInicial, DateTime dataEmissaoFinal);
        Task<IEnumerable<CteResumido>> ObterPorEmpresaEPeriodoComXml(long empresaId, DateTime dataEmissaoInicial, DateTime dataEmissaoFinal);
        Task<IEnumerable<CteResumido>> ObterPorPaginacao(int empresaId, int pagina, int qtdeRegistro);
        /// <summary>
        /// Takes no company id, unlike QtdeCtePorEmpresa.
        /// </summary>
        Task<long> QtdeCte();
        Task<long> QtdeCtePorEmpresa(int empresaId);
    }
}
