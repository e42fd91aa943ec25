/*
 * Keeps summarized outgoing NFe records in the injected EF Core context, which callers also use as
 * the unit of work to commit. The add and update methods, for one entity or a collection, only
 * stage entries in the change tracker until that commit. Lookups by id or by key and company
 * return tracked rows, so their edits are saved directly. The period, active, paged and full
 * listings are read without tracking.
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
    public class NfeResumidaSaidaRepository : INfeResumidaSaidaRepository, IDisposable
    {
        private readonly AppContext _context;

        public NfeResumidaSaidaRepository(AppContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Exposes the same context the queries use, so a commit writes everything staged through
        /// this repository.
        /// </summary>
        public IUnitOfWork UnitOfWork => _context;

        public void Adicionar(NfeResumidaSaida nfeResumidaSaida)
        {
            _context.NfeResumidasSaida.Add(nfeResumidaSaida);
        }

        public void Alterar(NfeResumidaSaida nfeResumidaSaida)
        {
            _context.NfeResumidasSaida.Update(nfeResumidaSaida);
        }

        public void Adicionar(IEnumerable<NfeResumidaSaida> nfeResumidas)
        {
            // Stages each item as new; a failing item only surfaces when the context saves.
            _context.NfeResumidasSaida.AddRange(nfeResumidas);
        }

        public void Alterar(IEnumerable<NfeResumidaSaida> nfeResumidas)
        {
            _context.NfeResumidasSaida.UpdateRange(nfeResumidas);
        }

        public async Task<NfeResumidaSaida> ObterPorChaveEmpresaId(string chave, int empresaId)
        {
            // Filters on the Chave value of the ChaveNfe navigation plus the company; yields null
            // when nothing matches.
            return await _context.NfeResumidasSaida.FirstOrDefaultAsync(x => x.ChaveNfe.Chave == chave && x.EmpresaId == empresaId);
        }

        public async Task<NfeResumidaSaida> ObterPorId(long id)
        {
            return await _context.NfeResumidasSaida.FirstOrDefaultAsync(x => x.Id == id);
        }

        public async Task<IEnumerable<NfeResumidaSaida>> ObterPorEmpresaEPeriodoComXmls(long empresaId, DateTime dataEmissaoInicial, DateTime dataEmissaoFinal)
        {
            // The period is closed at both ends; a final value of midnight excludes notes emitted
            // later that day. Empresa is loaded with each row.
            return await _context.NfeResumidasSaida.AsNoTracking()
                .Include(x => x.Empresa)
                .Where(x => x.Empresa.Id == empresaId && x.DataHoraEmissao >= dataEmissaoInicial && x.DataHoraEmissao <= dataEmissaoFinal)
            .ToListAsync();
        }

        public async Task<IEnumerable<NfeResumidaSaida>> ObterTodosAtivos()
        {
            return await _context.NfeResumidasSaida.AsNoTracking().Where(x => x.Ativo).ToListAsync();
        }

        public async Task<IEnumerable<NfeResumidaSaida>> ObterTodos()
        {
            return await _context.NfeResumidasSaida.AsNoTracking().ToListAsync();
        }

        public async Task<IEnumerable<NfeResumidaSaida>> ObterPorPaginacao(int empresaId, int pagina, int qtdeRegistro)
        {
            // The value given to Skip is an offset in rows; pages count from 0, so page 3 of 20 needs 60.
            return await _context.NfeResumidasSaida.AsNoTracking().Where(x => x.EmpresaId == empresaId).OrderByDescending(x => x.DataHoraEmissao)
                          .Skip(pagina * qtdeRegistro).Take(qtdeRegistro)
                          .ToListAsync();
        }

        public async Task<long> QtdeNfeSaidaPorEmpresa(int empresaId)
        {
            // A company id of 0 turns into null, which disables the filter: 0 counts all rows,
            // while 7 counts only company 7.
            var empresaIdConfig = (empresaId != 0) ? empresaId : (int?)null;

            return await _context.NfeResumidasSaida
                          .AsNoTracking().Where(x => (empresaIdConfig == null || x.EmpresaId == empresaIdConfig))
                              .LongCountAsync();
        }

        public void Dispose()
        {
            // Disposes the injected context, which affects any other holder of that same context.
            _context?.Dispose();
        }
    }
}
