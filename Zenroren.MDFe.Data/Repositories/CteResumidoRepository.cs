/*
 * Persists and queries summarized CT-e records for companies on the shared context. The single and
 * batch add and update methods only stage changes for a later commit through UnitOfWork. Most
 * lookups skip rows whose Ativo flag is false, but ObterTodos, ObterPorPaginacao and
 * QtdeCtePorEmpresa include them.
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
    public class CteResumidoRepository : ICteResumidoRepository
    {
        private readonly AppContext _context;

        public CteResumidoRepository(AppContext context)
        {
            _context = context;
        }
        public IUnitOfWork UnitOfWork => _context;

        public void Adicionar(CteResumido cteResumido)
        {
            _context.CteResumidos.Add(cteResumido);
        }

        public void Alterar(CteResumido cteResumido)
        {
            _context.CteResumidos.Update(cteResumido);
        }

        public void Adicionar(IEnumerable<CteResumido> cteResumidos)
        {
            _context.CteResumidos.AddRange(cteResumidos);
        }

        public void Alterar(IEnumerable<CteResumido> cteResumidos)
        {
            _context.CteResumidos.UpdateRange(cteResumidos);
        }

        /// <summary>
        /// Stages the record exactly like Adicionar, because events are kept in the same set as the
        /// summaries.
        /// </summary>
        public void AdicionarEvento(CteResumido evento)
        {
            _context.CteResumidos.Add(evento);
        }

        /// <summary>
        /// The filter follows ChaveCte inside the query without loading it; only Xml is loaded. The
        /// result is tracked, and null is returned when no active row matches.
        /// </summary>
        public async Task<CteResumido> ObterPorChave(string chave)
        {
            return await _context.CteResumidos
                .Include(x => x.Xml)
                .FirstOrDefaultAsync(x => x.ChaveCte.Chave == chave && x.Ativo);
        }

        public async Task<CteResumido> ObterPorId(long id)
        {
            return await _context.CteResumidos
                .Include(x => x.Xml)
                .Include(x => x.EtiquetaDfe)
                .FirstOrDefaultAsync(x => x.Id == id && x.Ativo);
        }

        /// <summary>
        /// Both date bounds are inclusive and compare the full time of day. A final bound of
        /// midnight excludes rows emitted later that same day. Results are untracked.
        /// </summary>
        public async Task<IEnumerable<CteResumido>> ObterPorEmpresaEPeriodo(long empresaId, DateTime dataEmissaoInicial, DateTime dataEmissaoFinal)
        {
            return await _context.CteResumidos
                .AsNoTracking()
                .Include(x => x.Empresa)
                .Include(x => x.EtiquetaDfe)
                .Where(x => x.Empresa.Id == empresaId && x.DataHoraEmissao >= dataEmissaoInicial && x.DataHoraEmissao <= dataEmissaoFinal && x.Ativo)
                .ToListAsync();
        }

        /// <summary>
        /// Uses the same filter as ObterPorEmpresaEPeriodo and also loads the Xml navigation for
        /// each row.
        /// </summary>
        public async Task<IEnumerable<CteResumido>> ObterPorEmpresaEPeriodoComXml(long empresaId, DateTime dataEmissaoInicial, DateTime dataEmissaoFinal)
        {
            return await _context.CteResumidos
                .AsNoTracking()
                .Include(x => x.Empresa)
                .Include(x => x.EtiquetaDfe)
                .Include(i => i.Xml)
                .Where(x => x.Empresa.Id == empresaId && x.DataHoraEmissao >= dataEmissaoInicial && x.DataHoraEmissao <= dataEmissaoFinal && x.Ativo)
                .ToListAsync();
        }

        public async Task<IEnumerable<CteResumido>> ObterTodosAtivos()
        {
            return await _context.CteResumidos
                .AsNoTracking()
                .Where(x => x.Ativo)
                .ToListAsync();
        }

        public async Task<IEnumerable<CteResumido>> ObterTodos()
        {
            return await _context.CteResumidos
                .AsNoTracking()
                .ToListAsync();
        }

        /// <summary>
        /// pagina goes straight to Skip, so it is a row offset rather than a page number: pagina 20
        /// with qtdeRegistro 10 returns rows 21 to 30 of the newest-first order.
        /// </summary>
        public async Task<IEnumerable<CteResumido>> ObterPorPaginacao(int empresaId, int pagina, int qtdeRegistro)
        {
            return await _context.CteResumidos
                .AsNoTracking()
                .Include(x => x.EtiquetaDfe)
                .Where(x => x.EmpresaId == empresaId)
                .OrderByDescending(x => x.DataHoraEmissao)
                .Skip(pagina)
                .Take(qtdeRegistro)
                .ToListAsync();
        }

        public async Task<long> QtdeCtePorEmpresa(int empresaId)
        {
            // Zero means no company filter: empresaId 0 counts every row, while 7 counts only rows
            // of company 7.
            int? empresaIdConfig = (empresaId == 0) ? null : (int?)empresaId;
            return await _context.CteResumidos
                .AsNoTracking()
                .Where(x => (empresaIdConfig == null || x.EmpresaId == empresaIdConfig))
                .LongCountAsync();
        }

        /// <summary>
        /// Disposes the shared context, so any other repository built on the same instance can no
        /// longer use it afterwards.
        /// </summary>
        public void Dispose()
        {
            _context?.Dispose();
        }
    }
}
