/*
 * Stores and reads summarized outgoing CTe records through the injected EF Core context, which
 * also serves as the unit of work. Adicionar and Alterar only mark entities in the context's
 * change tracker, so nothing is written until the shared context saves its changes. Single-record
 * lookups return tracked entities, so edits to them are saved with that commit. List queries use
 * AsNoTracking, so their results must go through Alterar to be saved.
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
    public class CteResumidaSaidaRepository : ICteResumidaSaidaRepository, IDisposable
    {
        private readonly AppContext _context;

        public CteResumidaSaidaRepository(AppContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Callers commit through this after Adicionar or Alterar; it is the same context object
        /// the queries read from.
        /// </summary>
        public IUnitOfWork UnitOfWork => _context;

        public void Adicionar(CteResumidoSaida cteResumidoSaida)
        {
            _context.CteResumidosSaida.Add(cteResumidoSaida);
        }

        public void Alterar(CteResumidoSaida cteResumidoSaida)
        {
            _context.CteResumidosSaida.Update(cteResumidoSaida);
        }

        public void Adicionar(IEnumerable<CteResumidoSaida> cteResumidosSaida)
        {
            _context.CteResumidosSaida.AddRange(cteResumidosSaida);
        }

        public void Alterar(IEnumerable<CteResumidoSaida> cteResumidosSaida)
        {
            _context.CteResumidosSaida.UpdateRange(cteResumidosSaida);
        }

        public async Task<CteResumidoSaida> ObterPorChaveEmpresaId(string chave, int empresaId)
        {
            // The key is matched through the ChaveCte navigation value and scoped to one company;
            // the result is null when no row matches.
            return await _context.CteResumidosSaida.FirstOrDefaultAsync(x => x.ChaveCte.Chave == chave && x.EmpresaId == empresaId);
        }

        public async Task<CteResumidoSaida> ObterPorId(long id)
        {
            return await _context.CteResumidosSaida.FirstOrDefaultAsync(x => x.Id == id);
        }

        public async Task<IEnumerable<CteResumidoSaida>> ObterPorEmpresaEPeriodoComXmls(long empresaId, DateTime dataEmissaoInicial, DateTime dataEmissaoFinal)
        {
            // Both date bounds are inclusive, so a final value at midnight leaves out anything
            // emitted later that day; Include loads each row's Empresa.
            return await _context.CteResumidosSaida.AsNoTracking()
                .Include(x => x.Empresa)
                .Where(x => x.Empresa.Id == empresaId && x.DataHoraEmissao >= dataEmissaoInicial && x.DataHoraEmissao <= dataEmissaoFinal)
            .ToListAsync();
        }

        public async Task<IEnumerable<CteResumidoSaida>> ObterTodosAtivos()
        {
            return await _context.CteResumidosSaida.AsNoTracking().Where(x => x.Ativo).ToListAsync();
        }

        public async Task<IEnumerable<CteResumidoSaida>> ObterTodos()
        {
            return await _context.CteResumidosSaida.AsNoTracking().ToListAsync();
        }

        public async Task<IEnumerable<CteResumidoSaida>> ObterPorPaginacao(int empresaId, int pagina, int qtdeRegistro)
        {
            // Skip takes a row count, not a page number, so the page (from 0) is turned into its offset; newest
            // first.
            return await _context.CteResumidosSaida.AsNoTracking().Where(x => x.EmpresaId == empresaId).OrderByDescending(x => x.DataHoraEmissao)
                          .Skip(pagina * qtdeRegistro).Take(qtdeRegistro)
                          .ToListAsync();
        }

        public async Task<long> QtdeCteSaidaPorEmpresa(int empresaId)
        {
            // Zero means no company filter: 0 counts every row of every company, while 5 counts
            // only the rows of company 5.
            var empresaIdConfig = (empresaId != 0) ? empresaId : (int?)null;

            return await _context.CteResumidosSaida
                          .AsNoTracking().Where(x => (empresaIdConfig == null || x.EmpresaId == empresaIdConfig))
                              .LongCountAsync();
        }

        public void Dispose()
        {
            // Disposing the repository also disposes the injected context, which ends it for
            // anything else holding that same context.
            _context?.Dispose();
        }
    }
}
