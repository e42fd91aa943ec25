/*
 * Adds, updates and reads DFe labels through the injected EF Core context, which is also the unit
 * of work that writes the staged changes.
 */
using Microsoft.EntityFrameworkCore;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Data.Repositories
{
    public class EtiquetaDfeRepository : IEtiquetaDfeRepository, IDisposable
    {
        private readonly AppContext _context;

        public EtiquetaDfeRepository(AppContext context)
        {
            _context = context;
        }

        public IUnitOfWork UnitOfWork => _context;
        
        public void Adicionar(EtiquetaDfe etiquetaDfe)
        {
            _context.EtiquetasDfe.Add(etiquetaDfe);
        }

        public void Alterar(EtiquetaDfe etiquetaDfe)
        {
            _context.EtiquetasDfe.Update(etiquetaDfe);
        }

        public async Task<EtiquetaDfe> ObterPorId(long id)
        {
            // Tracked, unlike the other reads, so changes to the returned label are saved when the
            // context commits.
            return await _context.EtiquetasDfe.FirstOrDefaultAsync(x => x.Id == id);
        }

        public async Task<EtiquetaDfe> ObterPorDescricao(string descricao)
        {
            // Exact match on the description; returns the first matching label or null, not
            // tracked.
            return await _context.EtiquetasDfe.AsNoTracking().FirstOrDefaultAsync(x => x.Descricao == descricao);
        }

        public async Task<IEnumerable<EtiquetaDfe>> ObterTodos()
        {
            return await _context.EtiquetasDfe.AsNoTracking().ToListAsync();
        }

        public void Dispose()
        {
            // Disposes the injected context, so it can't be used afterwards by anything sharing
            // it.
            _context?.Dispose();
        }

    }
}
