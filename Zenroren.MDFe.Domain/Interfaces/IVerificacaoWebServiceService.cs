/*
 * Exposes part of the VerificacaoWebService repository. Adicionar stays synchronous and void,
 * there is no Alterar, and the ids are int where the repository takes long.
 */
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Interfaces
{
    public interface IVerificacaoWebServiceService : IDisposable
    {
        void Adicionar(VerificacaoWebService vws);
        /// <summary>
        /// An int empresaId widens implicitly to the repository's long parameter.
        /// </summary>
        Task<VerificacaoWebService> ObterPorEmpresaETipoAmbienteEModelo(int empresaId, ETipoAmbiente tipoAmbiente, int modeloDocumento);
        Task<VerificacaoWebService> ObterPorId(int id);
        Task<IEnumerable<VerificacaoWebService>> ObterTodos();
    }
}
