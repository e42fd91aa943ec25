/*
 * Repository for the Registro table that reads a single row and queues updates on the shared
 * AppContext until a later Commit.
 */
using Microsoft.EntityFrameworkCore;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Data.Repositories
{
    public class RegistroRepository : IRegistroRepository
    {
        private readonly AppContext _context;

        public IUnitOfWork UnitOfWork => _context;

        public RegistroRepository(AppContext context)
        {
            _context = context;
        }

        public void Alterar(Registro registro)
        {
            _context.Registros.Update(registro);
        }

        public async Task<Registro> ObterRegistro()
        {
            // No ordering is applied, so with several rows the one returned is whichever the
            // database yields first; an empty table gives null.
            var registro = await _context.Registros
                .FirstOrDefaultAsync();

            return registro;
        }

        public void Dispose()
        {
            _context?.Dispose();
        }
    }
}
