/*
 * Defines the data-access contract for DFe labels, with synchronous add and change calls and
 * asynchronous lookups by description, by id, or of all labels.
 */
using Zenroren.MDFe.Domain.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Interfaces
{
    /// <summary>
    /// Repository for DFe labels.
    /// </summary>
    public interface IEtiquetaDfeRepository : IRepository<EtiquetaDfe>
    {
        void Adicionar(EtiquetaDfe etiquetaDfe);
        void Alterar(EtiquetaDfe etiquetaDfe);
        /// <summary>
        /// Looks up a single label by its description text rather than by id.
        /// </summary>
        Task<EtiquetaDfe> ObterPorDescricao(string descricao);
        Task<EtiquetaDfe> ObterPorId(long id);
        Task<IEnumerable<EtiquetaDfe>> ObterTodos();
    }
}
