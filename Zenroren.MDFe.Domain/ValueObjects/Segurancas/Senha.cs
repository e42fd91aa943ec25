/*
 * Stores a password only in encrypted form and decrypts it each time Decriptografada is read. The
 * encryption runs before validation, so the 1 to 50 length rule applies to the encrypted text, not
 * to what the user typed. A null or empty password leaves Criptografada null and fails validation.
 */
using Flunt.Notifications;
using Flunt.Validations;
using Zenroren.MDFe.Domain.Seguranca;

namespace Zenroren.MDFe.Domain.ValueObjects.Segurancas
{
    public class Senha : Notifiable, IValidatable
    {
        #region "Construtores"
        protected Senha()
        {
        }

        public Senha(string senha)
        {
            Criptografar(senha);
            Validate();
        }
        #endregion

        #region "Propriedades"
        public string Criptografada { get; private set; }

        public string Decriptografada
        {
            get
            {
                return ObterCodigo();
            }
        }
        #endregion

        #region "Métodos públicos"
        public void Validate()
        {
            // A null Criptografada counts as length 0 and is rejected. A long plain password can
            // fail if its encrypted form exceeds 50 characters.
            AddNotifications(new Contract()
                .IsBetween((this.Criptografada ?? "").Length, 1, 50, "Senha", "Senha inválida, Deve conter entre 1 e 50 caracteres"));
        }
        #endregion

        #region "Métodos privados"
        private void Criptografar(string senha)
        {
            // Empty or null input skips encryption and leaves Criptografada null.
            if (!string.IsNullOrEmpty(senha))
            {
                Criptografada = Criptografia.Criptografar(senha);
            }
        }

        private string ObterCodigo()
        {
            // With nothing stored, reading Decriptografada returns "" without calling
            // Criptografia.
            if (string.IsNullOrEmpty(Criptografada))
            {
                return "";
            }

            return Criptografia.Descriptografar(Criptografada);
        }
        #endregion

    }
}
