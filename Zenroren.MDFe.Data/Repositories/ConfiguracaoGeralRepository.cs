/*
 * Stores and loads general configuration records through the shared Entity Framework context.
 * Adicionar and Alterar only stage changes on that context, and nothing reaches the database until
 * the changes are saved through UnitOfWork, which is that same context object.
 */
using Microsoft.EntityFrameworkCore;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Data.Repositories
{
    public class ConfiguracaoGeralRepository : IConfiguracaoGeralRepository
    {
        private readonly AppContext _context;

        public ConfiguracaoGeralRepository(AppContext context)
        {
            _context = context;
        }
        public IUnitOfWork UnitOfWork => _context;

        public void Adicionar(ConfiguracaoGeral configuracaoGeral)
        {
            _context.ConfiguracoesGeral.Add(configuracaoGeral);
        }

        public void Alterar(ConfiguracaoGeral configuracaoGeral)
        {
            // Update marks every property as modified, so a detached instance overwrites all
            // columns of its row when saved.
            _context.ConfiguracoesGeral.Update(configuracaoGeral);
        }

        public async Task<ConfiguracaoGeral> ObterPorId(long id)
        {
            return await _context.ConfiguracoesGeral.FirstOrDefaultAsync(x => x.Id == id);
        }

        public async Task<IEnumerable<ConfiguracaoGeral>> ObterTodos()
        {
            return await _context.ConfiguracoesGeral.AsNoTracking().ToListAsync();
        }

        public void Dispose()
        {
            _context?.Dispose();
        }
    }
}
