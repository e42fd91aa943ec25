/*
 * Stages and reads user account records on the shared context, with writes committed only when
 * UnitOfWork saves them.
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
    public class ContaUsuarioRepository : IContaUsuarioRepository
    {
        private readonly AppContext _context;

        public ContaUsuarioRepository(AppContext context)
        {
            _context = context;
        }
        public IUnitOfWork UnitOfWork => _context;

        public void Adicionar(ContaUsuario contaUsuario)
        {
            _context.ContaUsuarios.Add(contaUsuario);
        }

        public void Alterar(ContaUsuario contaUsuario)
        {
            _context.ContaUsuarios.Update(contaUsuario);
        }

        /// <summary>
        /// Returns a tracked entity, or null when no row has the id. Edits to the result are saved
        /// by the next commit without calling Alterar.
        /// </summary>
        public async Task<ContaUsuario> ObterPorId(long id)
        {
            return await _context.ContaUsuarios
                .FirstOrDefaultAsync(x => x.Id == id);
        }

        /// <summary>
        /// Loaded without tracking, so changing these objects has no effect unless each one is
        /// passed to Alterar.
        /// </summary>
        public async Task<IEnumerable<ContaUsuario>> ObterTodos()
        {
            return await _context.ContaUsuarios
                .AsNoTracking()
                .ToListAsync();
        }

        public void Dispose()
        {
            _context?.Dispose();
        }
    }
}
