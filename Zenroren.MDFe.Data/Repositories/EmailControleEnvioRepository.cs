/*
 * Records and looks up e-mail send-control entries by company and by reference month and year,
 * using the injected EF Core context as both store and unit of work. Adicionar and Alterar only
 * stage changes in the tracker, and the context's save writes them. Only ObterPorId returns a
 * tracked entity; every other query returns read-only snapshots.
 */
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Data.Repositories
{
    public class EmailControleEnvioRepository : IEmailControleEnvioRepository, IDisposable
    {
        private readonly AppContext _context;

        public EmailControleEnvioRepository(AppContext context)
        {
            _context = context;
        }

        public IUnitOfWork UnitOfWork => _context;

        public void Adicionar(EmailControleEnvio emailControleEnvio)
        {
            _context.EmailsControleEnvio.Add(emailControleEnvio);
        }

        public void Alterar(EmailControleEnvio emailControleEnvio)
        {
            _context.EmailsControleEnvio.Update(emailControleEnvio);
        }

        public async Task<EmailControleEnvio> ObterPorId(long id)
        {
            return await _context.EmailsControleEnvio.FirstOrDefaultAsync(x => x.Id == id);
        }

        public async Task<EmailControleEnvio> ObterPorEmpresaReferenciaEnviadoAutomaticamente(int empresaId, int mes, int ano)
        {
            // Returns the first automatically sent entry for that company, month and year, or
            // null; entries not flagged as automatic are never returned here.
            return await _context.EmailsControleEnvio.AsNoTracking().FirstOrDefaultAsync(x => x.EmpresaId == empresaId && x.MesReferencia == mes && x.AnoReferencia == ano && x.FoiEnviadoAutomaticamente);
        }

        public async Task<IEnumerable<EmailControleEnvio>> ObterPorEmpresaReferencia(int empresaId, int mes, int ano)
        {
            // Uses the same filter as the single lookup, including the automatic-send flag, but
            // returns every match instead of the first.
            return await _context.EmailsControleEnvio.AsNoTracking().Where(x => x.EmpresaId == empresaId && x.MesReferencia == mes && x.AnoReferencia == ano && x.FoiEnviadoAutomaticamente).ToListAsync();
        }

        public async Task<IEnumerable<EmailControleEnvio>> ObterPorReferencia(int mes, int ano)
        {
            // No company or automatic-send filter here: every entry for that month and year is
            // returned.
            return await _context.EmailsControleEnvio.AsNoTracking().Where(x => x.MesReferencia == mes && x.AnoReferencia == ano).ToListAsync();
        }

        public async Task<IEnumerable<EmailControleEnvio>> ObterTodos()
        {
            return await _context.EmailsControleEnvio.AsNoTracking().ToListAsync();
        }

        public async Task<IEnumerable<EmailControleEnvio>> ObterPorEmpresaId(int empresaId)
        {
            return await _context.EmailsControleEnvio.AsNoTracking().Where(x=> x.EmpresaId == empresaId).ToListAsync();
        }

        public void Dispose()
        {
            // Disposes the injected context itself, not just this repository.
            _context?.Dispose();
        }
    }
}
