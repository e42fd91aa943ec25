/*
 * Summarized CT-e record tied to a company. The private constructor copies every field, starts the
 * label id at 0 and wraps the raw XML in a separate CteResumidoXml object, and Factory.Create is
 * the public way to build one. Nothing is checked at construction, so Validate has to be called
 * separately. Validate merges the contract results with the notifications of the key and, when
 * needed, those of the CPF and CNPJ. Apart from the settable Xml, DefinirEtiqueta is the only
 * later change to the record.
 */
using Flunt.Validations;
using Zenroren.MDFe.Domain.DataObjects;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.ValueObjects.Contatos;
using Zenroren.MDFe.Domain.ValueObjects.Documentos;
using System;

namespace Zenroren.MDFe.Domain.Models
{
    public class CteResumido : Entity, IValidatable, IAggregateRoot
    {
        protected CteResumido() { }

        private CteResumido(long nSU, int empresaId, decimal versao, ChaveNFe chaveCte, CNPJ cNPJ, CPF cPF, string nome, string iE, DateTime dataHoraEmissao, ETipoOperacaoNfe tipoOperacaoNF, decimal valorCte, DateTime dataHoraRecibo, long numeroProtocolo, ESituacaoNFe situacaoNFe, ETipoAmbiente tipoAmbiente, string caminhoXml, string xml)
        {
            NSU = nSU;
            EmpresaId = empresaId;
            Versao = versao;
            ChaveCte = chaveCte;
            CNPJ = cNPJ;
            CPF = cPF;
            Nome = nome;
            IE = iE;
            DataHoraEmissao = dataHoraEmissao;
            TipoOperacaoNF = tipoOperacaoNF;
            ValorCte = valorCte;
            DataHoraRecibo = dataHoraRecibo;
            NumeroProtocolo = numeroProtocolo;
            SituacaoNFe = situacaoNFe;
            TipoAmbiente = tipoAmbiente;
            CaminhoXml = caminhoXml;
            // The label id starts at 0 rather than null, and DefinirEtiqueta replaces it.
            EtiquetaDfeId = 0;
            // The XML child is linked through the Id the entity holds at this moment, and the raw
            // string is kept there rather than on this record.
            Xml = new CteResumidoXml(Id, xml);
        }

        public long NSU { get; private set; }
        public int EmpresaId { get; private set; }
        public int? EtiquetaDfeId { get; private set; }
        public Decimal Versao { get; private set; }
        public ChaveNFe ChaveCte { get; private set; }
        public CNPJ CNPJ { get; private set; }
        public CPF CPF { get; private set; }
        public string Nome { get; private set; }
        public string IE { get; private set; }
        public DateTime DataHoraEmissao { get; private set; }
        public ETipoOperacaoNfe TipoOperacaoNF { get; private set; }
        public decimal ValorCte { get; private set; }
        public DateTime DataHoraRecibo { get; private set; }
        public long NumeroProtocolo { get; private set; }
        public ESituacaoNFe SituacaoNFe { get; private set; }
        public ETipoAmbiente TipoAmbiente { get; private set; }
        public string CaminhoXml { get; private set; }

        public CteResumidoXml Xml { get; set; }

        public Empresa Empresa { get; private set; }
        public EtiquetaDfe EtiquetaDfe { get; private set; }

        /// <summary>
        /// Notifications accumulate, so each call appends to those already held. Nome and IE must
        /// be non-null here, since their Length is read directly and a null throws.
        /// </summary>
        public void Validate()
        {
            // Both date checks compare only the date parts against today: an emission later today
            // passes, and one dated tomorrow is rejected. A ValorCte of zero or below fails, with
            // the notification keyed ValorNF.
            AddNotifications(new Contract()
                .IsFalse(Versao == decimal.Zero, "Versao", "Versão NF não informada")
                .IsFalse(NumeroProtocolo == 0, "NumeroProtocolo", "Número Protocolo NF não informada")
                .IsBetween(Nome.Length, 2, 61, "Nome", "Nome inválido, quantidade de caracteres deve ser entre 3 e 60")
                .IsBetween(IE.Length, 1, 15, "IE", "I.E inválida, quantidade de caracteres deve ser entre 2 e 14")
                .IsGreaterOrEqualsThan(DateTime.Now.Date, DataHoraEmissao.Date, "DataHoraEmissao", "Data Hora Emissão inválida, precisa ser menor ou igual a data atual")
                .IsGreaterOrEqualsThan(DateTime.Now.Date, DataHoraRecibo.Date, "DataHoraRecibo", "Data Hora Recibo inválida, precisa ser menor ou igual a data atual")
                .IsGreaterThan(ValorCte, 0, "ValorNF", "Valor da NF não informado")
                );

            // The issuer has either a CPF or a CNPJ, so the documents' notifications are merged
            // only when neither is valid; the key's always are.
            if (this.CPF.Invalid && this.CNPJ.Invalid)
            {
                AddNotifications(CNPJ, CPF);
            }
            AddNotifications(ChaveCte);
        }

        /// <summary>
        /// Sets the label link without validation, so any int, including 0, is stored.
        /// </summary>
        public void DefinirEtiqueta(int etiquetaDfeId)
        {
            EtiquetaDfeId = etiquetaDfeId;
        }

        public static class Factory
        {
            public static CteResumido Create(long nSU, int empresaId, decimal versao, ChaveNFe chaveCte, CNPJ cNPJ, CPF cPF, string nome, string iE, DateTime dataHoraEmissao, ETipoOperacaoNfe tipoOperacaoNF, decimal valorCte, DateTime dataHoraRecibo, long numeroProtocolo, ESituacaoNFe situacaoNFe, ETipoAmbiente tipoAmbiente, string caminhoXml, string xml)
            {
                return new CteResumido(nSU, empresaId, versao, chaveCte, cNPJ, cPF, nome, iE, dataHoraEmissao, tipoOperacaoNF, valorCte, dataHoraRecibo, numeroProtocolo, situacaoNFe, tipoAmbiente, caminhoXml, xml);
            }
        }
    }
}
