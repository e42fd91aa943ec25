/*
 * Reads version entries from a separate VersaoContext, not the main application context, and every
 * query here is untracked.
 */
using Microsoft.EntityFrameworkCore;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Data.Repositories
{
    public class VersoesRepository : IVersoesRepository
    {
        private readonly VersaoContext _context;

        public VersoesRepository(VersaoContext context)
        {
            _context = context;
        }
        public IUnitOfWork UnitOfWork => _context;

        public async Task<Versoes> ObterPorId(long id)
        {
            return await _context.Versoes.AsNoTracking().FirstOrDefaultAsync(x => x.Id == id);
        }

        /// <summary>
        /// The comparison is strict: id 5 yields entries with ids above 5, such as 6 and 7, in no
        /// guaranteed order. An id at or above the largest gives an empty list.
        /// </summary>
        public async Task<IEnumerable<Versoes>> ObterMaiorQueId(int id)
        {
            return await _context.Versoes.AsNoTracking().Where(x => x.Id > id).ToListAsync();
        }

        public void Dispose()
        {
            _context?.Dispose();
        }
    }
}
