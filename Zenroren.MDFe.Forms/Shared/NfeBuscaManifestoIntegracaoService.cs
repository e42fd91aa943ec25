/*
 * Adds one NF-e record to the repository unless one with the same access key is already stored;
 * the repository comes from the shared Unity container.
 */
using Zenroren.Contabil.Integracao.Datas.Repositories;
using Zenroren.Contabil.Integracao.Models;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.ValueObjects.Documentos;
using Zenroren.MDFe.Forms;
using System;
using Unity;

namespace Zenroren.Contabil.Integracao.Forms.Shared
{
    /// <summary>
    /// Hands a synced NF-e to the accounting database (NFE_BUSCA_MANIFESTO), once per key.
    /// </summary>
    public class NfeBuscaManifestoIntegracaoService
    {
        /// <summary>
        /// This is resolved as each instance is created, so INfeBuscaManifestoRepository must
        /// already be registered in the container, or construction fails.
        /// </summary>
        private readonly INfeBuscaManifestoRepository _repository = StartUnity.container.Resolve<INfeBuscaManifestoRepository>();

        public void Integrar(int empresaId, ChaveNFe chaveNfe, ESituacaoNFe situacaoNfe, EStatusNfe statusManifesto, ETipoOperacaoNfe tipoNfe, Documento documentoEmitente, string nomeEmitente, string ieEmitente, decimal valorNf, DateTime dataHoraRecebimento, string mensagemRetorno, string arquivoXml, string nSU, Documento documentoDestinatario, string nomeDestinatario)
        {
            // A key that is already stored ends the call with no write, so a later call with a new
            // status or message leaves the stored record unchanged.
            if (_repository.ObterPorChave(chaveNfe.Chave) != null)
                return;

            _repository.Incluir(new NfeBuscaManifesto(empresaId, chaveNfe, situacaoNfe, statusManifesto, tipoNfe, documentoEmitente, nomeEmitente, ieEmitente, valorNf, dataHoraRecebimento, mensagemRetorno, arquivoXml, nSU, documentoDestinatario, nomeDestinatario));
        }
    }
}
