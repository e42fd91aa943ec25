/*
 * Declares storage access for PdfPGDas. It has single and batch add and alter, a separate add for
 * PdfPGDasControleEmail records, and asynchronous lookups by number, id, document, date range and
 * sending state.
 */
using Zenroren.MDFe.Domain.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Interfaces
{
    public interface IPdfPGDasRepository : IRepository<PdfPGDas>
    {
        void Adicionar(PdfPGDas pdfPGDas);
        void Adicionar(IEnumerable<PdfPGDas> pdfsPGDas);
        void Alterar(PdfPGDas pdfPGDas);
        void Alterar(IEnumerable<PdfPGDas> pdfsPGDas);        
        void AdicionarControleEmail(PdfPGDasControleEmail pdfPGDasControleEmail);
        /// <summary>
        /// Yields one PdfPGDas for a numeroDocumento, whereas ObterPorDocumento yields a sequence
        /// for a documento.
        /// </summary>
        Task<PdfPGDas> ObterPorNumeroDocumento(string numeroDocumento);
        Task<PdfPGDas> ObterPorId(long id);
        Task<IEnumerable<PdfPGDas>> ObterPorDocumento(string documento);
        /// <summary>
        /// Apuração and vencimento ranges are queried through separate methods that take the same
        /// DateTime pair.
        /// </summary>
        Task<IEnumerable<PdfPGDas>> ObterPorPeriodoApuracao(DateTime inicio, DateTime fim);
        Task<IEnumerable<PdfPGDas>> ObterPorPeriodoVencimento(DateTime inicio, DateTime fim);
        Task<IEnumerable<PdfPGDas>> ObterNaoIdentificados();
        Task<IEnumerable<PdfPGDas>> ObterNaoEnviados();
        Task<IEnumerable<PdfPGDas>> ObterTodos();
    }
}
