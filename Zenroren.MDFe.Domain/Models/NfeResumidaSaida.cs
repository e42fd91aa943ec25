/*
 * Records an issued NF-e in summary form with its key, emission time, value, status, environment,
 * XML and cancellation data. Factory.Create passes the raw key text to the private constructor,
 * which wraps it in ChaveNFe and runs Validate immediately.
 */
using Flunt.Notifications;
using Flunt.Validations;
using Zenroren.MDFe.Domain.DataObjects;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.ValueObjects.Documentos;
using System;

namespace Zenroren.MDFe.Domain.Models
{
    public class NfeResumidaSaida : Entity, IValidatable, IAggregateRoot
    {
        protected NfeResumidaSaida() { }

        private NfeResumidaSaida(int empresaId, string chave, DateTime dataHoraEmissao, decimal valorNF, ESituacaoNFe situacaoNFe, ETipoAmbiente tipoAmbiente, string xml)
        {
            EmpresaId = empresaId;
            // Wrapping the key here lets its own rules surface through AddNotifications(ChaveNfe)
            // in Validate.
            ChaveNfe = new ChaveNFe(chave);
            DataHoraEmissao = dataHoraEmissao;
            Valor = valorNF;
            Situacao = situacaoNFe;
            TipoAmbiente = tipoAmbiente;
            Xml = xml;
            Validate();
        }

        public int EmpresaId { get; private set; }
        public ChaveNFe ChaveNfe { get; private set; }
        public DateTime DataHoraEmissao { get; private set; }
        public decimal Valor { get; private set; }
        public ESituacaoNFe Situacao { get; private set; }
        public ETipoAmbiente TipoAmbiente { get;private set; }
        public string Xml { get; private set; }
        public DateTime? DataCancelamento { get; private set; }
        public string XmlCancelamento { get;private set; }
        public Empresa Empresa { get; private set; }

        public void Validate()
        {
            // Uses the same date-only rule as the CT-e summary, but the value only needs to be
            // zero or more, so 0 passes here where CteResumidoSaida rejects it.
            AddNotifications(new Contract().IsGreaterOrEqualsThan(DateTime.Now.Date, DataHoraEmissao.Date, "DataHoraEmissao", "Data Hora Emissão inválida, precisa ser menor ou igual a data atual")
                                           .IsGreaterOrEqualsThan(Valor,0,"ValorNF","Valor da NF não informado"));
            AddNotifications(ChaveNfe);
        }

        /// <summary>
        /// Unlike the CT-e version, the cancellation date is required. Only the date, the XML and
        /// DataAlteracao change; Situacao does not.
        /// </summary>
        public void Cancelar(DateTime dataCancelamento, string xmlCancelamento)
        {
            DataAlteracao = DateTime.Now;
            DataCancelamento = dataCancelamento;
            XmlCancelamento = xmlCancelamento;
        }

        public static class Factory
        {
            public static NfeResumidaSaida Create(int empresaId, string chave, DateTime dataHoraEmissao, decimal valorNF, ESituacaoNFe situacaoNFe, ETipoAmbiente tipoAmbiente, string xml)
            {
                return new NfeResumidaSaida(empresaId,chave, dataHoraEmissao, valorNF, situacaoNFe, tipoAmbiente, xml);
            }
        }
    }
}
