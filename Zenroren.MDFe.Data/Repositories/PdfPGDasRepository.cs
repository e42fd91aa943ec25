/*
 * Stores and queries PdfPGDas records and their e-mail control rows through one AppContext, which
 * is also returned as the unit of work. Callers stage adds and updates here and then save them
 * with UnitOfWork.Commit. Most reads use AsNoTracking, so their results must go back through
 * Alterar to be saved. ObterPorId and ObterNaoEnviados return tracked entities instead. Dispose
 * disposes the context for every holder of it.
 */
using Microsoft.EntityFrameworkCore;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Data.Repositories
{
    /// <summary>
    /// Simplified-tax payment slip PDFs and their e-mail control; all writes are staged until
    /// Commit.
    /// </summary>
    public class PdfPGDasRepository : IPdfPGDasRepository
    {
        private readonly AppContext _context;

        /// <summary>
        /// Returning the context itself means Commit saves everything staged on it, including
        /// changes made through other repositories given the same instance.
        /// </summary>
        public IUnitOfWork UnitOfWork => _context;

        public PdfPGDasRepository(AppContext context)
        {
            _context = context;
        }

        public void Adicionar(PdfPGDas pdfPGDas)
        {
            _context.PdfsIdentificacao.Add(pdfPGDas);
        }
        public void Adicionar(IEnumerable<PdfPGDas> pdfsPGDas)
        {
            _context.PdfsIdentificacao.AddRange(pdfsPGDas);
        }

        public void Alterar(PdfPGDas pdfPGDas)
        {
            // Update marks the whole entity as modified, so untracked results from the
            // AsNoTracking queries can be saved; Commit then stamps DataAlteracao because the
            // entity is selected by having DataCadastro.
            _context.PdfsIdentificacao.Update(pdfPGDas);
        }

        public void Alterar(IEnumerable<PdfPGDas> pdfsPGDas)
        {
            _context.PdfsIdentificacao.UpdateRange(pdfsPGDas);
        }

        public void AdicionarControleEmail(PdfPGDasControleEmail pdfPGDasControleEmail)
        {
            // AddRange with one item acts like Add.
            _context.PdfPGDasControleEmails.AddRange(pdfPGDasControleEmail);
        }

        public async Task<PdfPGDas> ObterPorNumeroDocumento(string documento)
        {
            // Returns the first match or null; with several slips for one document number the
            // query sets no order, whereas ObterPorDocumento returns them all.
            return await _context.PdfsIdentificacao
                .AsNoTracking()
                .FirstOrDefaultAsync(x => x.Documento.Numero == documento);
        }

        public async Task<PdfPGDas> ObterPorId(long id)
        {
            // Tracked, so edits to the returned entity are saved by Commit without calling
            // Alterar.
            return await _context.PdfsIdentificacao
                .FirstOrDefaultAsync(x => x.Id == id);
        }
        public async Task<IEnumerable<PdfPGDas>> ObterPorDocumento(string documento)
        {
            return await _context.PdfsIdentificacao
                .AsNoTracking()
                .Where(x => x.Documento.Numero == documento)
                .ToListAsync();
        }

        public async Task<IEnumerable<PdfPGDas>> ObterPorPeriodoApuracao(DateTime dataInicio, DateTime dataFim)
        {
            // Comparing dates only makes both ends whole inclusive days: with a range ending on a
            // given day, a slip dated that day at 15:00 is still returned.
            return await _context.PdfsIdentificacao
                .AsNoTracking()
                .Where(x => x.DataPeriodoApuracao.Date >= dataInicio.Date && x.DataPeriodoApuracao.Date <= dataFim.Date)
                .ToListAsync();
        }

        public async Task<IEnumerable<PdfPGDas>> ObterPorPeriodoVencimento(DateTime dataInicio, DateTime dataFim)
        {
            // Same inclusive whole-day comparison as ObterPorPeriodoApuracao, applied to the due
            // date.
            return await _context.PdfsIdentificacao
                .AsNoTracking()
                .Where(x => x.DataVencimento.Date >= dataInicio.Date && x.DataVencimento.Date <= dataFim.Date)
                .ToListAsync();
        }

        public async Task<IEnumerable<PdfPGDas>> ObterNaoIdentificados()
        {
            // Only slips not yet identified.
            return await _context.PdfsIdentificacao
                .AsNoTracking()
                .Where(x => x.FoiIdentificado == false)
                .ToListAsync();
        }

        public async Task<IEnumerable<PdfPGDas>> ObterNaoEnviados()
        {
            // Tracked on purpose, so the sending flag can be changed on these entities and saved
            // with Commit.
            return await _context.PdfsIdentificacao
                .Where(x => x.FoiEnviadoEmail == false)
                .ToListAsync();
        }

        public async Task<IEnumerable<PdfPGDas>> ObterTodos()
        {
            // Loads every row untracked, so changes to them need Alterar before Commit.
            return await _context.PdfsIdentificacao
                .AsNoTracking()
                .ToListAsync();
        }

        public void Dispose()
        {
            _context?.Dispose();
        }
    }
}
