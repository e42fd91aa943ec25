/*
 * Holds a phone number as a digit string of 10 or 11 characters and checks it when the value
 * object is built. The formatted form is produced only while the number is valid.
 */
using Flunt.Notifications;
using Flunt.Validations;
using Zenroren.MDFe.Domain.Formatacoes.Documentos;

namespace Zenroren.MDFe.Domain.ValueObjects.Contatos
{
    public class Telefone: Notifiable, IValidatable
    {
        #region "Construtor"
        public Telefone(string numero)
        {
            this.Numero = numero ?? "";
            Validate();
        }
        #endregion

        #region "Propriedades"
        public string Numero { get; private set; }

        public string NumeroFormatado
        {
            get
            {
                return Formatar();
            }
        }
        #endregion

        #region "Métodos públicos"
        public void Validate()
        {
            long numero;
            // A non-numeric or overflowing string leaves numero at 0, which the check below
            // rejects along with a literal zero.
            long.TryParse(this.Numero, out numero);

            // Length is measured on the raw string, so "1133334444" (10 digits) passes, while a
            // formatted "(11) 3333-4444" fails the parse.
            if (numero == 0 || this.Numero.Length < 10 || this.Numero.Length > 11)
            {
                AddNotification("Telefone", "Telefone Inválido");
            }
        }
        #endregion

        #region "Métodos privados"
        private string Formatar()
        {
            // An invalid number formats as an empty string and never reaches TelefoneFormatacao.
            if (this.Invalid)
            {
                return "";
            }

            return TelefoneFormatacao.Formatar(Numero);
        }
        #endregion
    }
}
