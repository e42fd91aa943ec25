/*
 * Stages and queries system notifications through the injected EF Core context, which doubles as
 * the unit of work that saves them.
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
    public class NotificacaoSistemaRepository : INotificacaoSistemaRepository, IDisposable
    {
        private readonly AppContext _context;

        public NotificacaoSistemaRepository(AppContext context)
        {
            _context = context;
        }

        public IUnitOfWork UnitOfWork => _context;

        public void Adicionar(NotificacaoSistema notificacaoSistema)
        {
            _context.NotificacoesSistema.Add(notificacaoSistema);
        }

        public void Alterar(NotificacaoSistema notificacaoSistema)
        {
            _context.NotificacoesSistema.Update(notificacaoSistema);
        }
        /// <summary>
        /// Marks every given notification as modified, so a whole batch is written in the next
        /// save.
        /// </summary>
        public void Alterar(IEnumerable<NotificacaoSistema> notificacoesSistema)
        {
            _context.NotificacoesSistema.UpdateRange(notificacoesSistema);
        }

        public async Task<NotificacaoSistema> ObterPorId(long id)
        {
            return await _context.NotificacoesSistema.FirstOrDefaultAsync(x => x.Id == id);
        }

        public async Task<IEnumerable<NotificacaoSistema>> ObterNaoResolvidas()
        {
            // Returns every notification whose FoiResolvido is false with tracking on, so callers
            // can change them and have the edits saved without calling Alterar.
            return await _context.NotificacoesSistema.Where(x => x.FoiResolvido == false).ToListAsync();
        }

        public async Task<IEnumerable<NotificacaoSistema>> ObterTodos()
        {
            // Includes both resolved and unresolved notifications, read-only.
            return await _context.NotificacoesSistema.AsNoTracking().ToListAsync();
        }

        public void Dispose()
        {
            _context?.Dispose();
        }

    }
}
