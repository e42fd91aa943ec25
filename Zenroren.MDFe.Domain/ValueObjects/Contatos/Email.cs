/*
 * Wraps a trimmed email address and checks it with EmailValidacao when the value object is built.
 * Failures become Flunt notifications and do not throw. Null input becomes an empty string before
 * it is checked.
 */
using Flunt.Notifications;
using Flunt.Validations;
using Zenroren.MDFe.Domain.Validacoes.Contatos;
using System;

namespace Zenroren.MDFe.Domain.ValueObjects.Contatos
{
    public class Email : Notifiable, IValidatable
    {
        #region "Construtores"

        /// <summary>
        /// Sets no address and runs no validation, so Endereco stays null.
        /// </summary>
        protected Email()
        {

        }

        public Email(string endereco)
        {
            this.Endereco = (endereco ?? "").Trim();
            Validate();
        }
        #endregion

        #region "Propriedades"

        public string Endereco { get; private set; }

        #endregion

        #region "Métodos públicos"

        public void Validate()
        {
            if (!EmailValidacao.Validar(Endereco))
            {
                AddNotification("Email", "E-mail inválido");
            }
        }
        #endregion
    }


}
