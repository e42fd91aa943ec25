/*
 * Declares storage access for VerificacaoWebService, with synchronous add and alter and
 * asynchronous lookups. A record is found either by id or by the combination of empresa,
 * ETipoAmbiente and modelo.
 */
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Interfaces
{
    public interface IVerificacaoWebServiceRepository : IRepository<VerificacaoWebService>
    {
        void Adicionar(VerificacaoWebService vws);
        void Alterar(VerificacaoWebService vws);
        /// <summary>
        /// modeloDocumento is a plain int, not an enum like tipoAmbiente.
        /// </summary>
        Task<VerificacaoWebService> ObterPorEmpresaETipoAmbienteEModelo(long empresaId, ETipoAmbiente tipoAmbiente, int modeloDocumento);
        Task<VerificacaoWebService> ObterPorId(long id);
        Task<IEnumerable<VerificacaoWebService>> ObterTodos();
    }
}
