/*
 * Reads and stages changes for Empresa records through the shared AppContext. Adicionar and
 * Alterar only mark entities in the context. Persisting them is left to the caller through
 * UnitOfWork, which is the same context. Read methods that return lists skip change tracking,
 * while ObterPorId returns a tracked entity that can be edited and saved.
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
    public class EmpresaRepository : IEmpresaRepository
    {
        private readonly AppContext _context;

        public EmpresaRepository(AppContext context)
        {
            _context = context;
        }

        /// <summary>
        /// The repository and its unit of work are one and the same context, so saving through this
        /// property also writes changes staged by any other repository sharing that context.
        /// </summary>
        public IUnitOfWork UnitOfWork => _context;

        public void Adicionar(Empresa empresa)
        {
            _context.Empresas.Add(empresa);
        }

        public void Alterar(Empresa empresa)
        {
            _context.Empresas.Update(empresa);
        }

        /// <summary>
        /// Matches the document number exactly and returns null when no company has it. The result
        /// is untracked, so editing it needs Alterar before saving.
        /// </summary>
        public async Task<Empresa> ObterPorDocumento(string documento)
        {
            return await _context
                .Empresas
                .AsNoTracking()
                .FirstOrDefaultAsync(x => x.Documento.Numero == documento);
        }

        /// <summary>
        /// Tracked on purpose, unlike the other reads, so changes to the returned company are
        /// picked up by the next save without calling Alterar.
        /// </summary>
        public async Task<Empresa> ObterPorId(long id)
        {
            return await _context
                .Empresas
                .FirstOrDefaultAsync(x => x.Id == id);
        }

        public async Task<IEnumerable<Empresa>> ObterPorTipoCertificadoA1()
        {
            // Compares enum values cast to int and accepts any of the three A1 variants, so a
            // company with an A3 certificate never appears here.
            return await _context
                .Empresas
                .AsNoTracking()
                .Where(x => (int)x.CertificadoDigital.TipoCertificado == (int)ETipoCertificado.A1 ||
                            (int)x.CertificadoDigital.TipoCertificado == (int)ETipoCertificado.A1Arquivo ||
                            (int)x.CertificadoDigital.TipoCertificado == (int)ETipoCertificado.A1ByteArray)
                .ToListAsync();
        }

        public async Task<IEnumerable<Empresa>> ObterPorTipoCertificadoA3()
        {
            return await _context
                .Empresas
                .AsNoTracking()
                .Where(x => (int)x.CertificadoDigital.TipoCertificado == (int)ETipoCertificado.A3)
                .ToListAsync();
        }

        public async Task<IEnumerable<Empresa>> ObterTodos()
        {
            return await _context
                .Empresas
                .AsNoTracking()
                .ToListAsync();
        }

        /// <summary>
        /// Disposing the repository disposes the shared context too, which ends it for every other
        /// repository that holds the same instance.
        /// </summary>
        public void Dispose()
        {
            _context?.Dispose();
        }
    }
}
