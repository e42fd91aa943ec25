/*
 * Carries one NFE_BUSCA_MANIFESTO row between NfeBuscaManifestoRepository and its callers, with
 * the key, the documents and the enum values held as domain types.
 */
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.ValueObjects.Documentos;
using System;

namespace Zenroren.Contabil.Integracao.Models
{
    public class NfeBuscaManifesto
    {
        /// <summary>
        /// Id is not among the parameters, so an object built here keeps Id 0 until it is set
        /// afterwards.
        /// </summary>
        public NfeBuscaManifesto(int empresaId, ChaveNFe chaveNfe, ESituacaoNFe situacaoNfe, EStatusNfe statusManifesto, ETipoOperacaoNfe tipoNfe, Documento documentoEmitente, string nomeEmitente, string ieEmitente, decimal valorNf, DateTime dataHoraRecebimento, string mensagemRetorno, string arquivoXml, string nSU, Documento documentoDestinatario, string nomeDestinatario)
        {
            EmpresaId = empresaId;
            ChaveNfe = chaveNfe;
            SituacaoNfe = situacaoNfe;
            StatusManifesto = statusManifesto;
            TipoNfe = tipoNfe;
            DocumentoEmitente = documentoEmitente;
            NomeEmitente = nomeEmitente;
            IeEmitente = ieEmitente;
            ValorNf = valorNf;
            DataHoraRecebimento = dataHoraRecebimento;
            MensagemRetorno = mensagemRetorno;
            ArquivoXml = arquivoXml;
            NSU = nSU;
            DocumentoDestinatario = documentoDestinatario;
            NomeDestinatario = nomeDestinatario;
        }

        public int Id { get; set; }
        public int EmpresaId { get; set; }
        public ChaveNFe ChaveNfe { get; set; }
        /// <summary>
        /// These three enum properties are stored in the database as integer values and rebuilt by
        /// Enum.TryParse on read.
        /// </summary>
        public ESituacaoNFe SituacaoNfe { get; set; }
        public EStatusNfe StatusManifesto { get; set; }
        public ETipoOperacaoNfe TipoNfe { get; set; }
        public Documento DocumentoEmitente { get; set; }
        public string NomeEmitente { get; set; }
        public string IeEmitente { get; set; }
        /// <summary>
        /// A read that fails to parse leaves ValorNf at 0 and DataHoraRecebimento at
        /// DateTime.MinValue rather than failing.
        /// </summary>
        public decimal ValorNf { get; set; }
        public DateTime DataHoraRecebimento { get; set; }
        public string MensagemRetorno { get; set; }
        public string ArquivoXml { get; set; }
        /// <summary>
        /// NSU is kept as text both in the insert and on read.
        /// </summary>
        public string NSU { get; set; }
        public Documento DocumentoDestinatario { get; set; }
        public string NomeDestinatario { get; set; }
    }
}
