/*
 * Summary record of an NF-e for one company, built only through Factory and carrying Flunt
 * notifications instead of rejecting bad data. Both constructors set status Verificada, no
 * manifestation and EtiquetaDfeId 0, and wrap the key in ChaveNFe. They then run Validate and pull
 * in the emitter's notifications, and the recipient's when one is passed. After creation, the
 * Alterar, Definir and manifestation methods change single fields without revalidating.
 * AdicionarEvento keeps only events that carry no notifications.
 */
using Flunt.Notifications;
using Flunt.Validations;
using Zenroren.MDFe.Domain.DataObjects;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.ValueObjects.Documentos;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Zenroren.MDFe.Domain.Models
{
    public class NfeResumida : Entity, IValidatable, IAggregateRoot
    {
        /// <summary>
        /// The longer overload takes a recipient and the two flags; the shorter one stores an empty
        /// recipient instead.
        /// </summary>
        public static class Factory
        {
            public static NfeResumida Create(long nSU, int empresaId, string chaveNfe, EmitenteNfe emitente, DestinatarioNfe destinatario, DateTime dataHoraEmissao, decimal valorNF, ESituacaoNFe situacaoNFe, ETipoAmbiente tipoAmbiente, bool ehAutXml, bool ehTransp)
            {
                return new NfeResumida(nSU, empresaId, chaveNfe, emitente, destinatario, dataHoraEmissao, valorNF, situacaoNFe, tipoAmbiente, ehAutXml, ehTransp);
            }

            public static NfeResumida Create(long nSU, int empresaId, string chaveNfe, EmitenteNfe emitente, DateTime dataHoraEmissao, decimal valorNF, ESituacaoNFe situacaoNFe, ETipoAmbiente tipoAmbiente)
            {
                return new NfeResumida(nSU, empresaId, chaveNfe, emitente, dataHoraEmissao, valorNF, situacaoNFe, tipoAmbiente);
            }
        }

        /// <summary>
        /// Skips Validate and all field defaults; only the Entity base defaults and the Eventos
        /// initializer apply.
        /// </summary>
        protected NfeResumida() { }

        private NfeResumida(long nSU, int empresaId, string chave, EmitenteNfe emitente, DestinatarioNfe destinatario, DateTime dataHoraEmissao, decimal valorNF, ESituacaoNFe situacaoNFe, ETipoAmbiente tipoAmbiente, bool ehAutXml, bool ehTransp)
        {
            NSU = nSU;
            EmpresaId = empresaId;

            // A malformed key surfaces later, when Validate merges ChaveNfe's notifications.
            ChaveNfe = new ChaveNFe(chave);
            Emitente = emitente;
            Destinatario = destinatario;
            DataHoraEmissao = dataHoraEmissao;
            Valor = valorNF;
            Situacao = situacaoNFe;
            TipoAmbiente = tipoAmbiente;
            EhAutXml = ehAutXml;
            EhTransp = ehTransp;
            Status = EStatusNfe.Verificada;
            CaminhoXml = "";
            EtiquetaDfeId = 0;
            ManifestadaPor = EManifestadaPor.SemManifesto;

            // Runs only after every field is set, because it reads DataHoraEmissao, Valor and
            // ChaveNfe.
            Validate();
            AddNotifications(Emitente, Destinatario);
        }

        private NfeResumida(long nSU, int empresaId, string chave, EmitenteNfe emitente, DateTime dataHoraEmissao, decimal valorNF, ESituacaoNFe situacaoNFe, ETipoAmbiente tipoAmbiente)
        {
            NSU = nSU;
            EmpresaId = empresaId;

            ChaveNfe = new ChaveNFe(chave);
            Emitente = emitente;
            // An empty-string recipient is stored so Destinatario is not null; its notifications
            // are not merged, unlike in the other constructor.
            Destinatario = DestinatarioNfe.Factory.Create("", "");
            DataHoraEmissao = dataHoraEmissao;
            Valor = valorNF;
            Situacao = situacaoNFe;
            TipoAmbiente = tipoAmbiente;
            Status = EStatusNfe.Verificada;
            EtiquetaDfeId = 0;
            ManifestadaPor = EManifestadaPor.SemManifesto;

            Validate();
            AddNotifications(Emitente);
        }

        public long NSU { get; private set; }
        public int EmpresaId { get; private set; }
        /// <summary>
        /// Nullable, but both constructors set it to 0 rather than null.
        /// </summary>
        public int? EtiquetaDfeId { get; private set; }
        public ChaveNFe ChaveNfe { get; private set; }
        public EmitenteNfe Emitente { get; private set; }
        public DestinatarioNfe Destinatario { get; private set; }
        /// <summary>
        /// Initialized inline so the collection exists on every construction path, including the
        /// protected one.
        /// </summary>
        public ICollection<NfeResumidaEvento> Eventos { get; private set; } = new Collection<NfeResumidaEvento>();
        public DateTime DataHoraEmissao { get; private set; }
        public decimal Valor { get; private set; }
        public ESituacaoNFe Situacao { get; private set; }
        public ETipoAmbiente TipoAmbiente { get; private set; }
        public EStatusNfe Status { get; private set; }
        public string CaminhoXml { get; private set; }
        public bool EhAutXml { get; private set; }
        public bool EhTransp { get; private set; }
        public EManifestadaPor ManifestadaPor { get; private set; }
        public NfeResumidaXml Xml { get; private set; }

        public Empresa Empresa { get; private set; }
        public EtiquetaDfe EtiquetaDfe { get; private set; }


        public void AlterarStatusNFe(EStatusNfe statusNfe)
        {
            Status = statusNfe;
        }

        /// <summary>
        /// Replaces the recipient without revalidating, so the new recipient's notifications never
        /// reach this entity.
        /// </summary>
        public void AlterarDestinatario(string documento, string nome)
        {
            Destinatario = DestinatarioNfe.Factory.Create(documento, nome);
        }

        public void DefinirCaminhoXml(string caminhoXml)
        {
            CaminhoXml = caminhoXml;
        }

        /// <summary>
        /// Captures Id at call time; on an entity not yet saved, Id is still 0 from Entity.
        /// </summary>
        public void DefinirXml(string xml)
        {
            Xml = new NfeResumidaXml(Id, xml);
        }

        public void DefinirEtiqueta(int etiquetaDfeId)
        {
            EtiquetaDfeId = etiquetaDfeId;
        }

        /// <summary>
        /// Copies the event's notifications first, so an invalid event also makes this NFe invalid.
        /// Validate is not called on the event here, so callers must run it before adding.
        /// </summary>
        public void AdicionarEvento(NfeResumidaEvento evento)
        {
            AddNotifications(evento.Notifications);
            if (evento.Valid)
            {
                Eventos.Add(evento);
            }
        }

        /// <summary>
        /// This and FoiManifestadoPorTerceiro overwrite the same field; the last call wins.
        /// </summary>
        public void FoiManifestadoPeloEldeVex()
        {
            ManifestadaPor = EManifestadaPor.EldeVex;
        }

        public void FoiManifestadoPorTerceiro()
        {
            ManifestadaPor = EManifestadaPor.Terceiro;
        }

        /// <summary>
        /// Compares dates only. An emission earlier today passes, one dated tomorrow adds a
        /// notification, and Valor 0 passes while -1 fails. Notifications accumulate, so a second
        /// call adds duplicates.
        /// </summary>
        public void Validate()
        {
            AddNotifications(new Contract()
                .IsGreaterOrEqualsThan(DateTime.Now.Date, DataHoraEmissao.Date, "DataHoraEmissao", "Data Hora Emissão inválida, precisa ser menor ou igual a data atual")
                .IsGreaterOrEqualsThan(Valor, 0, "ValorNF", "Valor da NF não informado")
            );

            AddNotifications(ChaveNfe);
        }
    }
}
