/*
 * Repository for e-mail settings over the shared AppContext. Adicionar and Alterar save at once
 * through SaveChanges instead of waiting for Commit, so the date stamping done in Commit is not
 * applied to these writes.
 */
using Microsoft.EntityFrameworkCore;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Data.Repositories
{
    public class EmailConfiguracaoRepository : IEmailConfiguracaoRepository
    {
        private readonly AppContext _context;

        public IUnitOfWork UnitOfWork => _context;

        public EmailConfiguracaoRepository(AppContext context)
        {
            _context = context;
        }

        public void Adicionar(EmailConfiguracao emailConfiguracao)
        {
            _context.EmailConfiguracoes.Add(emailConfiguracao);
            _context.SaveChanges();
        }

        public void Alterar(EmailConfiguracao emailConfiguracao)
        {
            _context.EmailConfiguracoes.Update(emailConfiguracao);
            _context.SaveChanges();
        }

        public async Task<EmailConfiguracao> ObterPorId(long id)
        {
            return await _context.EmailConfiguracoes.FirstOrDefaultAsync(x => x.Id == id);
        }

        public async Task<IEnumerable<EmailConfiguracao>> ObterTodos()
        {
            // Entities in this list are not tracked, so changing one has no effect until it is
            // passed to Alterar.
            return await _context.EmailConfiguracoes.AsNoTracking().ToListAsync();
        }

        public void Dispose()
        {
            _context?.Dispose();
        }
    }
}
