/*
 * Repository for screen configurations that reads them together with their Itens and queues
 * updates on the shared AppContext. Alterar only marks the entity, so nothing is stored until
 * UnitOfWork.Commit is called.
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
    public class ConfiguracaoTelaRepository : IConfiguracaoTelaRepository
    {
        private readonly AppContext _context;

        public IUnitOfWork UnitOfWork => _context;

        public ConfiguracaoTelaRepository(AppContext context)
        {
            _context = context;
        }

        public void Alterar(ConfiguracaoTela config)
        {
            _context.ConfiguracaoTelas.Update(config);
        }

        public async Task<ConfiguracaoTela> ObterPorId(int id)
        {
            // This is a tracked query, so edits to the returned configuration and its loaded items
            // are picked up by the next Commit without calling Alterar.
            return await _context.ConfiguracaoTelas
                .Include(i=>i.Itens)
                .FirstOrDefaultAsync(x => x.Id == id);
        }

        public async Task<IEnumerable<ConfiguracaoTela>> ObterTodos()
        {
            return await _context.ConfiguracaoTelas.AsNoTracking()
                .Include(i => i.Itens)
                .ToListAsync();
        }

        public void Dispose()
        {
            _context?.Dispose();
        }
    }
}
