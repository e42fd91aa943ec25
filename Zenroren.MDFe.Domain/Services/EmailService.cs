/*
 * Sends one message over SMTP with SSL using the account in an EmailConfiguracao. It returns an
 * empty string on success or the exception message when the send fails.
 */
using Zenroren.MDFe.Domain.Seguranca;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;

namespace Zenroren.MDFe.Domain.Services
{
    public class EmailService
    {
        public static string Enviar(Models.EmailConfiguracao emailConfiguracao, string assunto, string texto, string emailDestinatarios, IEnumerable<string> caminhoAnexos = null, bool ehHtml = false)
        {
            using (System.Net.Mail.MailMessage mensagem = new System.Net.Mail.MailMessage())
            {
                mensagem.From = new System.Net.Mail.MailAddress(emailConfiguracao.Email);

                // Recipients are separated by semicolons and empty pieces are skipped, so "a;b;"
                // adds two. A malformed address throws here, outside the try, so it reaches the
                // caller instead of being returned as text.
                var emailsDestinatariosSplit = emailDestinatarios.Split(';');
                foreach (var emailDestinatario in emailsDestinatariosSplit)
                {
                    if (!string.IsNullOrEmpty(emailDestinatario))
                        mensagem.To.Add(emailDestinatario);
                }

                if (caminhoAnexos != null)
                {
                    foreach (var caminhoAnexo in caminhoAnexos)
                    {
                        if (!string.IsNullOrEmpty(caminhoAnexo))
                            mensagem.Attachments.Add(new Attachment(caminhoAnexo));
                    }
                }

                mensagem.IsBodyHtml = ehHtml;
                mensagem.Subject = assunto;
                // Every body gets a fixed contact line appended after a newline.
                mensagem.Body = $"{texto}\nZenroren 0800-000-0000.";

                // Porta is parsed outside the try, so a non-numeric value throws to the caller.
                // Only the credential setup and the send are turned into a returned message.
                using (System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient(emailConfiguracao.Smtp, int.Parse(emailConfiguracao.Porta)))
                {
                    try
                    {
                        smtp.Credentials = new NetworkCredential(emailConfiguracao.Email, Criptografia.Descriptografar(emailConfiguracao.Senha));
                        smtp.EnableSsl = true;
                        smtp.Send(mensagem);
                        return "";
                    }
                    catch (Exception ex)
                    {
                        return ex.Message;
                    }
                }
            }
        }
    }
}
