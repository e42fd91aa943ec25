/*
 * Issuer of an NF-e, holding a name and a state registration, created through Factory.Create.
 */
using Flunt.Notifications;
using Flunt.Validations;
using Zenroren.MDFe.Domain.ValueObjects.Documentos;

namespace Zenroren.MDFe.Domain.Models
{
    public class EmitenteNfe : Notifiable, IValidatable
    {
        /// <summary>
        /// Unlike DestinatarioNfe, the constructor does not call Validate, so notifications appear
        /// only once Validate is run.
        /// </summary>
        private EmitenteNfe(string nome, string iE)
        {
            Nome = nome;
            IE = iE;
        }
        protected EmitenteNfe() { }

        public string Nome { get; private set; }
        public string IE { get; private set; }

        public void Validate()
        {
            // Null or empty values pass; only non-empty values longer than 120 characters for the
            // name or 15 for the IE are flagged.
            AddNotifications(new Contract()
                .HasMaxLengthIfNotNullOrEmpty(Nome, 120, "Nome", "Nome do Emitente inválido, quantidade máx. 120 caracteres")
                .HasMaxLengthIfNotNullOrEmpty(IE, 15, "IE", "I.E do Emitente inválida, quantidade máx. 15 caracteres")
                );
        }

        public static class Factory
        {
            public static EmitenteNfe Create(string nome, string iE)
            {
                return new EmitenteNfe(nome, iE);
            }
        }
    }
}
