/*
 * Event recorded against a summarized NF-e, created through Factory with a null description or XML
 * path turned into empty strings. The constructor does not validate, so Validate must be called
 * explicitly. NfeResumida.AdicionarEvento decides from Valid and the notifications that call
 * leaves behind.
 */
using Flunt.Notifications;
using Flunt.Validations;
using Zenroren.MDFe.Domain.DataObjects;
using Zenroren.MDFe.Domain.Models;
using System;

namespace Zenroren.MDFe.Domain.Models
{
    public class NfeResumidaEvento : Entity, IValidatable
    {
        public static class Factory
        {
            public static NfeResumidaEvento Create(int nfeResumidaId, long tipoEvento, string descricao, DateTime dataHoraRegistroEvento, string numeroProtocolo, long codigoStatusResposta, string caminhoXml)
            {
                return new NfeResumidaEvento(nfeResumidaId, tipoEvento, descricao, dataHoraRegistroEvento, numeroProtocolo, codigoStatusResposta, caminhoXml);
            }
        }

        protected NfeResumidaEvento() { }

        private NfeResumidaEvento(int nfeResumidaId, long tipoEvento, string descricao, DateTime dataHoraRegistroEvento, string numeroProtocolo, long codigoStatusResposta, string caminhoXml)
        {
            NfeResumidaId = nfeResumidaId;
            TipoEvento = tipoEvento;
            // Turning null into an empty string keeps the Length checks in Validate from
            // dereferencing null.
            Descricao = descricao ?? "";
            DataHoraRegistroEvento = dataHoraRegistroEvento;
            // Stored as given; Validate does not check it.
            NumeroProtocolo = numeroProtocolo;
            CodigoStatusResposta = codigoStatusResposta;
            CaminhoXml = caminhoXml ?? "";
        }

        public int NfeResumidaId { get; private set; }
        public long TipoEvento { get; private set; }
        public string Descricao { get; private set; }
        public DateTime DataHoraRegistroEvento { get; private set; }
        public string NumeroProtocolo { get; private set; }
        public long CodigoStatusResposta { get; private set; }
        public string CaminhoXml { get; private set; }

        public NfeResumida NfeResumida { get; private set; }

        /// <summary>
        /// Each zero id or type, and each empty description or XML path, adds one notification. For
        /// example, NfeResumidaId 0 with an empty CaminhoXml gives two notifications, and Valid
        /// becomes false.
        /// </summary>
        public void Validate()
        {
            AddNotifications(new Contract()
                .IsFalse(NfeResumidaId == 0, "NfeResumidaId", "Id da NFe não informado para evento")
                .IsFalse(TipoEvento == 0, "TipoEvento", "Tipo Evento não informado")
                .IsFalse(Descricao.Length == 0, "TipoEvento", "Tipo Evento não informado")
                .IsFalse(CaminhoXml.Length == 0, "Xml", "Xml do Evento não informado")
            );
        }
    }
}
