using Zenroren.MDFe.Domain.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Interfaces
{
    /// <summary>
    /// Repository for DFe labels; the parameter is named empresa but holds an EtiquetaDfe.
    /// </summary>
    public interface IEtiquetaDfeRepository : IRepository<EtiquetaDfe>
    {
        void Adicionar(EtiquetaDfe empresa);
        void Alterar(EtiquetaDfe empresa);
        Task<EtiquetaDfe> ObterPorDescricao(string descricao);
        Task<EtiquetaDfe> ObterPorId(long id);
        Task<IEnumerable<EtiquetaDfe>> ObterTodos();
    }
}
