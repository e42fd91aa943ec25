/*
 * Holds SMTP sending settings: address, password, server, port and SSL/TLS flags. Validate
 * performs no checks, so this class never produces notifications. Alterar replaces everything
 * except the password, which only RedefinirSenha changes.
 */
using Flunt.Notifications;
using Flunt.Validations;
using Zenroren.MDFe.Domain.DataObjects;
using Zenroren.MDFe.Domain.Interfaces;

namespace Zenroren.MDFe.Domain.Models
{
    public class EmailConfiguracao : Entity, IValidatable, IAggregateRoot
    {
        protected EmailConfiguracao()
        {

        }

        public EmailConfiguracao(string email, string senha, string smtp, string porta, bool ssl, bool tls)
        {
            Email = email;
            Senha = senha;
            Smtp = smtp;
            Porta = porta;
            Ssl = ssl;
            Tls = tls;
        }

        public string Email { get; private set; }
        public string Senha { get; private set; }
        public string Smtp { get; private set; }
        /// <summary>
        /// The port is kept as text, and nothing in this class checks that it is numeric.
        /// </summary>
        public string Porta { get; private set; }
        public bool Ssl { get; private set; }
        public bool Tls { get; private set; }

        public void Validate()
        {
        }

        public void Alterar(string email, string smtp, string porta, bool ssl, bool tls)
        {
            Email = email;
            Smtp = smtp;
            Porta = porta;
            Ssl = ssl;
            Tls = tls;
        }

        public void RedefinirSenha(string senha)
        {
            Senha = senha;
        }
    }
}
