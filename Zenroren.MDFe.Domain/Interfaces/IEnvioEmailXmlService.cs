/*
 * Declares emailing for one Empresa or for many. Enviar yields one EmailEnviadoReturn and
 * EnviarMuitos yields a sequence of them, and both take the same flag.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenroren.MDFe.Domain.Models;
using Zenroren.MDFe.Domain.ReturnObjects;

namespace Zenroren.MDFe.Domain.Interfaces
{
    public interface IEnvioEmailXmlService : IDisposable
    {
        /// <summary>
        /// The default for int is 0, so an omitted mesReferencia or anoReferencia arrives as 0, as
        /// in the PGDAS email service.
        /// </summary>
        Task<EmailEnviadoReturn> Enviar(Empresa empresa, bool enviadoAutomaticamente, int mesReferencia = default, int anoReferencia = default);
        Task<IEnumerable<EmailEnviadoReturn>> EnviarMuitos(IEnumerable<Empresa> empresas, bool enviadoAutomaticamente, int mesReferencia = default, int anoReferencia = default);
        Task<string> ObterTodosEmailsDosDestinatarios();
    }
}
