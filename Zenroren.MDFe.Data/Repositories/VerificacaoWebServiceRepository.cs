/*
 * Stages and looks up web service verification records keyed by company, environment type and
 * document model, with writes committed through UnitOfWork.
 */
using Microsoft.EntityFrameworkCore;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Data.Repositories
{
    public class VerificacaoWebServiceRepository : IVerificacaoWebServiceRepository
    {
        private readonly AppContext _context;

        public VerificacaoWebServiceRepository(AppContext context)
        {
            _context = context;
        }
        public IUnitOfWork UnitOfWork => _context;

        public void Adicionar(VerificacaoWebService vws)
        {
            _context.VerificacoesWebService.Add(vws);
        }

        public void Alterar(VerificacaoWebService vws)
        {
            _context.VerificacoesWebService.Update(vws);
        }

        /// <summary>
        /// Both sides are cast to int, so the enum check becomes an integer comparison in the
        /// query. The first match is returned tracked, with no ordering. If duplicates exist for a
        /// key, which one comes back is not fixed. Null is returned when none match.
        /// </summary>
        public async Task<VerificacaoWebService> ObterPorEmpresaETipoAmbienteEModelo(long empresaId, ETipoAmbiente tipoAmbiente, int modeloDocumento)
        {
            return await _context.VerificacoesWebService
                .FirstOrDefaultAsync(x => x.EmpresaId == empresaId && (int)x.TipoAmbiente == (int)tipoAmbiente && x.ModeloDocumento == modeloDocumento);
        }

        public async Task<VerificacaoWebService> ObterPorId(long id)
        {
            return await _context.VerificacoesWebService
                .FirstOrDefaultAsync(x => x.Id == id);
        }

        /// <summary>
        /// Untracked, unlike the two single-row lookups above, whose results are saved by the next
        /// commit when edited.
        /// </summary>
        public async Task<IEnumerable<VerificacaoWebService>> ObterTodos()
        {
            return await _context.VerificacoesWebService
                .AsNoTracking()
                .ToListAsync();
        }

        public void Dispose()
        {
            _context?.Dispose();
        }
    }
}
