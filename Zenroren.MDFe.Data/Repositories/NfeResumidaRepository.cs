/*
 * Reads and stages changes for NfeResumida notes and their events through the shared AppContext.
 * Add and update methods only mark entities, and saving is done through UnitOfWork. Most list
 * queries are untracked and filter by company. Some also filter by emission period, status, a
 * missing XML path or page. The two single-note lookups return tracked entities.
 */
using Microsoft.EntityFrameworkCore;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Data.Repositories
{
    public class NfeResumidaRepository : INfeResumidaRepository
    {
        private readonly AppContext _context;

        public NfeResumidaRepository(AppContext context)
        {
            _context = context;
        }

        public IUnitOfWork UnitOfWork => _context;

        public void Adicionar(NfeResumida nfeResumida)
        {
            _context.NfeResumidas.Add(nfeResumida);
        }

        public void Alterar(NfeResumida nfeResumida)
        {
            _context.NfeResumidas.Update(nfeResumida);
        }

        /// <summary>
        /// The range overloads stage a whole batch in one call. Nothing reaches the database until
        /// the unit of work saves.
        /// </summary>
        public void Adicionar(IEnumerable<NfeResumida> nfeResumidas)
        {
            _context.NfeResumidas.AddRange(nfeResumidas);
        }

        public void Alterar(IEnumerable<NfeResumida> nfeResumidas)
        {
            _context.NfeResumidas.UpdateRange(nfeResumidas);
        }

        /// <summary>
        /// Events go straight into their own set, so they can be stored without loading the parent
        /// note first.
        /// </summary>
        public void AdicionarEvento(NfeResumidaEvento evento)
        {
            _context.NfeResumidaEventos.Add(evento);
        }

        public void AdicionarEvento(IEnumerable<NfeResumidaEvento> eventos)
        {
            _context.NfeResumidaEventos.AddRange(eventos);
        }

        /// <summary>
        /// Matches both the access key and the company, so the same key stored under another
        /// company is not returned. The result is null when there is no match, and the entity is
        /// tracked.
        /// </summary>
        public async Task<NfeResumida> ObterPorChaveEmpresaId(string chave, int empresaId)
        {
            return await _context
                .NfeResumidas
                .FirstOrDefaultAsync(x => x.ChaveNfe.Chave == chave && x.EmpresaId == empresaId);
        }

        /// <summary>
        /// Loads the events and the XML with the note and keeps it tracked, so the caller can
        /// change the note and save it without a second query.
        /// </summary>
        public async Task<NfeResumida> ObterPorId(long id)
        {
            return await _context
                 .NfeResumidas
                 .Include(e => e.Eventos)
                 .Include(i => i.Xml)
                 .FirstOrDefaultAsync(x => x.Id == id);
        }

        /// <summary>
        /// Both period bounds are inclusive. A final value at midnight leaves out notes issued
        /// later that same day.
        /// </summary>
        public async Task<IEnumerable<NfeResumida>> ObterPorEmpresaEPeriodo(long empresaId, DateTime dataEmissaoInicial, DateTime dataEmissaoFinal)
        {
            return await _context
                .NfeResumidas
                .AsNoTracking()
                .Include(x => x.Empresa)
                .Include(x => x.EtiquetaDfe)
                .Where(x => x.Empresa.Id == empresaId && x.DataHoraEmissao >= dataEmissaoInicial && x.DataHoraEmissao <= dataEmissaoFinal)
                .ToListAsync();
        }

        /// <summary>
        /// Same filter as ObterPorEmpresaEPeriodo, but it also loads the XML, which makes each
        /// returned row heavier.
        /// </summary>
        public async Task<IEnumerable<NfeResumida>> ObterPorEmpresaEPeriodoComXmls(long empresaId, DateTime dataEmissaoInicial, DateTime dataEmissaoFinal)
        {
            return await _context
                .NfeResumidas
                .AsNoTracking()
                .Include(x => x.Empresa)
                .Include(x => x.Xml)
                .Include(x => x.EtiquetaDfe)
                .Where(x => x.Empresa.Id == empresaId && x.DataHoraEmissao >= dataEmissaoInicial && x.DataHoraEmissao <= dataEmissaoFinal)
                .ToListAsync();
        }

        /// <summary>
        /// Returns only notes in the requested status whose situation is Autorizado. Notes with any
        /// other situation are left out even when their status matches.
        /// </summary>
        public async Task<IEnumerable<NfeResumida>> ObterPorEmpresaEStatusNfe(long empresaId, EStatusNfe statusNfe)
        {
            return await _context
                 .NfeResumidas
                 .AsNoTracking()
                 .Include(x => x.Empresa)
                 .Include(x => x.EtiquetaDfe)
                 .Where(x => x.Empresa.Id == empresaId && ((int)x.Status == (int)statusNfe) && (int)x.Situacao == (int)ESituacaoNFe.Autorizado)
                 .ToListAsync();
        }

        /// <summary>
        /// A note counts as lacking XML when CaminhoXml is null or empty. Only authorized notes are
        /// considered.
        /// </summary>
        public async Task<IEnumerable<NfeResumida>> ObterPorEmpresaESemXml(long empresaId)
        {
            return await _context
                 .NfeResumidas
                 .AsNoTracking()
                 .Include(x => x.Empresa)
                 .Include(x => x.EtiquetaDfe)
                 .Where(x => x.Empresa.Id == empresaId && string.IsNullOrEmpty(x.CaminhoXml) && (int)x.Situacao == (int)ESituacaoNFe.Autorizado)
                 .ToListAsync();
        }

        public async Task<IEnumerable<NfeResumida>> ObterTodosAtivos()
        {
            return await _context
               .NfeResumidas
               .AsNoTracking()
               .Where(x => x.Ativo)
               .ToListAsync();
        }

        public async Task<IEnumerable<NfeResumida>> ObterTodos()
        {
            return await _context
               .NfeResumidas
               .AsNoTracking()
               .ToListAsync();
        }

        /// <summary>
        /// Notes are ordered newest emission first, and pagina is used directly as the number of
        /// rows to skip. With pagina 20 and qtdeRegistro 10, the 21st to 30th newest notes are
        /// returned.
        /// </summary>
        public async Task<IEnumerable<NfeResumida>> ObterPorPaginacao(int empresaId, int pagina, int qtdeRegistro)
        {
            return await _context
               .NfeResumidas
               .AsNoTracking()
               .Include(x => x.EtiquetaDfe)
               .Where(x => x.EmpresaId == empresaId)
               .OrderByDescending(x => x.DataHoraEmissao)
               .Skip(pagina)
               .Take(qtdeRegistro)
               .ToListAsync();
        }
        public async Task<long> QtdeNfePorEmpresa(int empresaId)
        {
            // An empresaId of 0 becomes null, which disables the company filter. Passing 0 counts
            // notes from all companies, while passing 5 counts only company 5.
            var empresaIdConfig = empresaId == 0 ? (int?)null : empresaId;
            return await _context
               .NfeResumidas
               .AsNoTracking()
               .Where(x => empresaIdConfig == null || x.EmpresaId == empresaIdConfig)
               .LongCountAsync();
        }
        /// <summary>
        /// Unlike QtdeNfePorEmpresa, 0 gets no special treatment here, so it counts only notes
        /// whose EmpresaId is 0 and whose XML path is null or empty.
        /// </summary>
        public async Task<long> QtdeNfePorEmpresaSemXml(int empresaId)
        {
            return await _context
              .NfeResumidas
              .AsNoTracking()
              .Where(x => x.EmpresaId == empresaId && string.IsNullOrEmpty(x.CaminhoXml))
              .LongCountAsync();
        }

        /// <summary>
        /// Disposes the shared context, ending it for every repository that uses the same instance.
        /// </summary>
        public void Dispose()
        {
            _context?.Dispose();
        }
    }
}
