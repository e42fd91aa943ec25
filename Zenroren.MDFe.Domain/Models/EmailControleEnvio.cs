/*
 * Records one sending of XML files by email: the recipient address, whether it was sent
 * automatically, the reference month and year, the company id, how many XMLs were sent, and the
 * keys as a single string. Factory.Create is the public way in and stores every argument
 * unchanged.
 */
using Flunt.Validations;
using Zenroren.MDFe.Domain.DataObjects;
using Zenroren.MDFe.Domain.Interfaces;

namespace Zenroren.MDFe.Domain.Models
{
    public class EmailControleEnvio : Entity, IValidatable, IAggregateRoot
    {
        protected EmailControleEnvio() { }
        private EmailControleEnvio(string emailDestinatario, bool foiEnviadoAutomaticamente, int mesReferencia, int anoReferencia, int empresaId, int quantidadeXmlEnviados, string chaves)
        {
            EmailDestinatario = emailDestinatario;
            FoiEnviadoAutomaticamente = foiEnviadoAutomaticamente;
            MesReferencia = mesReferencia;
            AnoReferencia = anoReferencia;
            EmpresaId = empresaId;
            QuantidadeXmlEnviados = quantidadeXmlEnviados;
            Chaves = chaves;
        }


        public string EmailDestinatario { get; private set; }
        public bool FoiEnviadoAutomaticamente { get; private set; }
        public int MesReferencia { get; private set; }
        public int AnoReferencia { get; private set; }
        public int EmpresaId { get; private set; }
        public int QuantidadeXmlEnviados { get; private set; }
        public string Chaves { get; private set; }

        /// <summary>
        /// Adds no notifications, so no field is checked: an empty address, a zero count or a month
        /// outside 1 to 12 are all kept as given.
        /// </summary>
        public void Validate()
        {
        }

        public static class Factory
        {
            public static EmailControleEnvio Create(string emailDestinatario, bool foiEnviadoAutomaticamente, int mesReferencia, int anoReferencia, int empresaId, int quantidadeXmlEnviados, string chaves)
            {
                return new EmailControleEnvio(emailDestinatario, foiEnviadoAutomaticamente, mesReferencia, anoReferencia, empresaId, quantidadeXmlEnviados, chaves);
            }
        }
    }
}
