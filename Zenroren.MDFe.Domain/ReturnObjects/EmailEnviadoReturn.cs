/*
 * Carries the outcome of an e-mail send back to a caller: whether it was sent, a message, the
 * related control record and the company. Every property is publicly settable, and the
 * parameterless constructor leaves them at their defaults.
 */
using Zenroren.MDFe.Domain.Models;

namespace Zenroren.MDFe.Domain.ReturnObjects
{
    public class EmailEnviadoReturn
    {
        public EmailEnviadoReturn() { }
        public EmailEnviadoReturn(bool emailFoiEnviado, string mensagem, EmailControleEnvio emailControleEnvio, Empresa empresa)
        {
            EmailFoiEnviado = emailFoiEnviado;
            Mensagem = mensagem;
            EmailControleEnvio = emailControleEnvio;
            Empresa = empresa;
        }
        public bool EmailFoiEnviado { get; set; }
        public string Mensagem { get; set; }
        public EmailControleEnvio EmailControleEnvio { get; set; }
        public Empresa Empresa { get; set; }
    }
}
