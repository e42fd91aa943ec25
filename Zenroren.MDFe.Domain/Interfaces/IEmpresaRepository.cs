/*
 * Declares storage access for Empresa on top of IRepository<Empresa>. Its writes are synchronous
 * and return nothing, while every lookup is asynchronous and yields one Empresa or a sequence.
 */
using Zenroren.MDFe.Domain.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Interfaces
{
    public interface IEmpresaRepository : IRepository<Empresa>
    {
        void Adicionar(Empresa empresa);
        void Alterar(Empresa empresa);
        Task<Empresa> ObterPorDocumento(string documento);
        Task<Empresa> ObterPorId(long id);
        Task<IEnumerable<Empresa>> ObterPorTipoCertificadoA1();
        Task<IEnumerable<Empresa>> ObterPorTipoCertificadoA3();
        Task<IEnumerable<Empresa>> ObterTodos();
    }
}
