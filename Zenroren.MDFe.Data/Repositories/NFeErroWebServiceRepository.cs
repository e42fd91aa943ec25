/*
 * Gives read-only access to web service error records; no method here stages changes.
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
    public class NFeErroWebServiceRepository : INFeErroWebServiceRepository
    {
        private readonly AppContext _context;

        public NFeErroWebServiceRepository(AppContext context)
        {
            _context = context;
        }

        public IUnitOfWork UnitOfWork => _context;

        /// <summary>
        /// Unlike most ObterPorId methods here, the entity is untracked, so edits to it are never
        /// saved by a commit. Null means no row has the id.
        /// </summary>
        public async Task<NFeErroWebService> ObterPorId(long id)
        {
            return await _context.NFeErrosWebService
                .AsNoTracking()
                .FirstOrDefaultAsync(x => x.Id == id);
        }        

        public async Task<IEnumerable<NFeErroWebService>> ObterTodos()
        {
            return await _context.NFeErrosWebService
                .AsNoTracking()
                .ToListAsync();
        }

        /// <summary>
        /// Disposing this repository also disposes the context it was given.
        /// </summary>
        public void Dispose()
        {
            _context?.Dispose();
        }
    }
}
