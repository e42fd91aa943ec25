/*
 * Declares emailing a batch of PdfPGDas, which yields one EmailEnviadoReturn for the whole batch,
 * and creating a temporary email directory whose path comes back as a string.
 */
using Zenroren.MDFe.Domain.Models;
using Zenroren.MDFe.Domain.ReturnObjects;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Interfaces
{
    public interface IEnvioEmailPDFPGDASService : IDisposable
    {
        /// <summary>
        /// When omitted, mesReferencia and anoReferencia arrive as 0.
        /// </summary>
        Task<EmailEnviadoReturn> Enviar(IEnumerable<PdfPGDas> pdfsPGDas, bool enviadoAutomaticamente, int mesReferencia = 0, int anoReferencia = 0);
        string CriarDiretorioEmailTemporario();
    }
}
