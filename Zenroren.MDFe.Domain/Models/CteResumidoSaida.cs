/*
 * Records an issued CT-e in summary form: company id, key, emission time, value, status,
 * environment and XML, plus cancellation data. Neither the public constructor nor Factory.Create
 * runs Validate, so the checks happen only when a caller invokes it.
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
    public class CteResumidoSaida : Entity, IValidatable, IAggregateRoot
    {
        public CteResumidoSaida(int empresaId, ChaveNFe chaveCte, DateTime dataHoraEmissao, decimal valorCte, ESituacaoNFe situacaoNFe, ETipoAmbiente tipoAmbiente, string xml)
        {
            EmpresaId = empresaId;
            ChaveCte = chaveCte;
            DataHoraEmissao = dataHoraEmissao;
            ValorCte = valorCte;
            Situacao = situacaoNFe;
            TipoAmbiente = tipoAmbiente;
            Xml = xml;
        }
        protected CteResumidoSaida()
        {

        }

        public int EmpresaId { get; private set; }
        public ChaveNFe ChaveCte { get; private set; }
        public DateTime DataHoraEmissao { get; private set; }
        public decimal ValorCte { get; private set; }
        public ESituacaoNFe Situacao { get; private set; }
        public ETipoAmbiente TipoAmbiente { get; private set; }
        public string Xml { get; set; }
        public DateTime? DataCancelamento { get; private set; }
        public string XmlCancelamento { get; set; }
        public Empresa Empresa { get; private set; }

        public void Validate()
        {
            // The emission date must not be after today, compared by date only. The value must be
            // strictly above zero, so 0.00 fails, and that rule reports under the key "ValorNF".
            AddNotifications(new Contract().IsGreaterOrEqualsThan(DateTime.Now.Date, DataHoraEmissao.Date, "DataHoraEmissao", "Data Hora Emissão inválida, precisa ser menor ou igual a data atual")
                                           .IsGreaterThan(ValorCte, 0.00M, "ValorNF", "Valor da NF não informado"));
        }

        /// <summary>
        /// Stores the cancellation date, which may be null, and its XML, and stamps DataAlteracao
        /// with the current time. Situacao is left as it was.
        /// </summary>
        public void Cancelar(DateTime? dataCancelamento, string xmlCancelamento)
        {
            DataAlteracao = DateTime.Now;
            DataCancelamento = dataCancelamento;
            XmlCancelamento = xmlCancelamento;
        }

        public static class Factory
        {
            public static CteResumidoSaida Create(int empresaId, ChaveNFe chaveCte, DateTime dataHoraEmissao, decimal valorCte, ESituacaoNFe situacaoNFe, ETipoAmbiente tipoAmbiente, string xml)
            {
                return new CteResumidoSaida(empresaId, chaveCte, dataHoraEmissao, valorCte, situacaoNFe, tipoAmbiente, xml);
            }
        }
    }
}
