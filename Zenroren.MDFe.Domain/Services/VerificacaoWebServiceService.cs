/*
 * Records web-service checks per company, environment and document model, and keeps the newest one
 * active by deactivating the previous match when a new one is added. The queries pass straight to
 * the repository.
 */
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Services
{
    public class VerificacaoWebServiceService : IVerificacaoWebServiceService
    {
        private readonly IVerificacaoWebServiceRepository _verificacaoWebServiceRepository;

        public VerificacaoWebServiceService(IVerificacaoWebServiceRepository verificacaoWebServiceRepository)
        {
            _verificacaoWebServiceRepository = verificacaoWebServiceRepository;
        }

        /// <summary>
        /// Async void, so the caller regains control at the first await and cannot wait for the
        /// commit.
        /// </summary>
        public async void Adicionar(VerificacaoWebService vws)
        {
            // The previous match is deactivated in memory at once, but it is saved, in one commit
            // with the new record, only when the new record is Valid. Otherwise storage keeps the
            // previous one active.
            var vwsUltima = await _verificacaoWebServiceRepository.ObterPorEmpresaETipoAmbienteEModelo(vws.EmpresaId, vws.TipoAmbiente, vws.ModeloDocumento);
            if (vwsUltima != null)
                vwsUltima.Desativar();

            if (vws.Valid)
            {
                if (vwsUltima != null)
                    _verificacaoWebServiceRepository.Alterar(vwsUltima);

                _verificacaoWebServiceRepository.Adicionar(vws);
                await _verificacaoWebServiceRepository.UnitOfWork.Commit();
            }
        }
        
        public async Task<VerificacaoWebService> ObterPorId(int id)
        {
            return await _verificacaoWebServiceRepository.ObterPorId(id);
        }

        public async Task<IEnumerable<VerificacaoWebService>> ObterTodos()
        {
            return await _verificacaoWebServiceRepository.ObterTodos();
        }

        public async Task<VerificacaoWebService> ObterPorEmpresaETipoAmbienteEModelo(int empresaId, ETipoAmbiente tipoAmbiente, int modeloDocumento)
        {
            return await _verificacaoWebServiceRepository.ObterPorEmpresaETipoAmbienteEModelo(empresaId, tipoAmbiente, modeloDocumento);
        }

        public void Dispose()
        {
            _verificacaoWebServiceRepository?.Dispose();
        }
    }
}
