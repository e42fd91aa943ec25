/*
 * Declares the asynchronous Empresa operations. Unlike IEmpresaRepository, its Adicionar and
 * Alterar return Tasks that yield an Empresa, and the service itself is disposable.
 */
using Zenroren.MDFe.Domain.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Interfaces
{
    public interface IEmpresaService : IDisposable
    {
        Task<Empresa> Adicionar(Empresa empresa);
        Task<Empresa> Alterar(Empresa empresa);
        /// <summary>
        /// Desativar takes an int id, whereas ObterPorId takes a long.
        /// </summary>
        Task Desativar(int empresaId);
        Task<Empresa> ObterPorDocumento(string documento);
        Task<Empresa> ObterPorId(long id);
        Task<IEnumerable<Empresa>> ObterPorCertificadoA1Nfe();
        Task<IEnumerable<Empresa>> ObterPorCertificadoA3Nfe();
        Task<IEnumerable<Empresa>> ObterPorCertificadoA1Cte();
        Task<IEnumerable<Empresa>> ObterPorCertificadoA3Cte();
        Task<IEnumerable<Empresa>> ObterEmpresasPGDas();
        Task<IEnumerable<Empresa>> ObterPorTipoNfe();
        Task<IEnumerable<Empresa>> ObterPorTipoCte();
        Task<IEnumerable<Empresa>> ObterTodos();
        /// <summary>
        /// diasAntes is passed as an int count of days.
        /// </summary>
        Task<IEnumerable<Empresa>> ObterCertificadosAVencer(int diasAntes);
    }
}
