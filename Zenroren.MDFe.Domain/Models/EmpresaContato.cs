/*
 * Company contact: a contact name plus Email and Telefone value objects, built from the raw
 * strings by Factory.Create.
 */
using Flunt.Notifications;
using Flunt.Validations;
using Zenroren.MDFe.Domain.ValueObjects.Contatos;

namespace Zenroren.MDFe.Domain.Models
{
    public class EmpresaContato : Notifiable, IValidatable
    {
        protected EmpresaContato() { }

        private EmpresaContato(
            string contato,
            string email,
            string telefone
            )
        {
            Contato = contato;
            Email = new Email(email);
            Telefone = new Telefone(telefone);
        }


        public string Contato { get; private set; }
        public Email Email { get; private set; }
        public Telefone Telefone { get; private set; }

        /// <summary>
        /// Adds no notifications and merges nothing from Email or Telefone, and the constructor
        /// does not call it, so building a contact never records a problem.
        /// </summary>
        public void Validate()
        {
        }

        public static class Factory
        {
            public static EmpresaContato Create(string contato, string email, string telefone)
            {
                return new EmpresaContato(contato, email, telefone);
            }
        }
    }
}
