/*
 * Reads and updates the stored database version and application version rows, and runs raw SQL
 * scripts against the database.
 */
using Microsoft.EntityFrameworkCore;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using System;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Data.Repositories
{
    public class VersaoBancoDadosRepository : IVersaoBancoDadosRepository
    {
        private readonly AppContext _context;

        public VersaoBancoDadosRepository(AppContext context)
        {
            _context = context;
        }

        public IUnitOfWork UnitOfWork => _context;

        public void Alterar(VersaoBancoDados vbd)
        {
            _context.VersaoBancoDados.Update(vbd);
        }

        /// <summary>
        /// Runs the SQL at once and synchronously, without waiting for a commit of staged changes.
        /// The affected-row count is discarded.
        /// </summary>
        public void ExecuteScript(string script)
        {
            _context.Database.ExecuteSqlCommand(script);
        }

        public async Task<VersaoBancoDados> ObterPorId(int id)
        {
            return await _context.VersaoBancoDados
                .FirstOrDefaultAsync(x => x.Id == id);
        }


        /// <summary>
        /// Takes the first row with no ordering or filter, so a single version row is expected.
        /// Returns null on an empty table.
        /// </summary>
        public async Task<VersaoBancoDados> ObterVersaoBD()
        {
            return await _context.VersaoBancoDados
                .AsNoTracking()
                .FirstOrDefaultAsync();
        }

        public async Task<VersaoApp> ObterVersaoApp()
        {
            return await _context.VersaoApps
                .AsNoTracking()
                .FirstOrDefaultAsync();
        }

        public void Dispose()
        {
            _context?.Dispose();
        }
    }
}
