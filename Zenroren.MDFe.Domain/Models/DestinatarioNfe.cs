/*
 * Recipient of an NF-e: a Documento built from the raw string plus a name, validated as soon as
 * Factory.Create builds it.
 */
using Flunt.Notifications;
using Flunt.Validations;
using Zenroren.MDFe.Domain.ValueObjects.Documentos;

namespace Zenroren.MDFe.Domain.Models
{
    public class DestinatarioNfe : Notifiable, IValidatable
    {
        protected DestinatarioNfe() { }

        private DestinatarioNfe(string documento, string nome)
        {
            Documento = new Documento(documento);
            Nome = nome;
            // Because Validate runs here, a new instance already carries the Documento's
            // notifications and the result of the name check.
            Validate();
        }

        public Documento Documento { get; private set; }
        public string Nome { get; private set; }

        public void Validate()
        {
            // A null or empty name passes; only a non-empty name over 120 characters is flagged.
            AddNotifications(new Contract()
                .HasMaxLengthIfNotNullOrEmpty(Nome, 120, "Nome", "Nome do Destinatário inválido, quantidade máx. 120 caracteres")
                );

            AddNotifications(Documento);
        }

        public static class Factory
        {
            public static DestinatarioNfe Create(string documento, string nome)
            {
                return new DestinatarioNfe(documento, nome);
            }
        }
    }
}
