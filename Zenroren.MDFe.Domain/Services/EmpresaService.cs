/*
 * Applies company rules over one repository. Adding first checks that no stored company has the
 * same document number, and updating copies the submitted fields onto the stored entity through
 * its own methods. Reads either pass through or filter the repository's full lists in memory, by a
 * synchronisation flag or by certificate expiry. Writes call the repository and then commit its
 * unit of work only when the entity is Valid, and rule failures come back as notifications on the
 * entity rather than exceptions.
 */
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Services
{
    public class EmpresaService : IEmpresaService
    {
        /// <summary>
        /// Disposing the service disposes this repository too, so it is effectively owned by the
        /// service.
        /// </summary>
        private readonly IEmpresaRepository _empresaRepository;

        public EmpresaService(IEmpresaRepository empresaRepository)
        {
            _empresaRepository = empresaRepository;
        }

        /// <summary>
        /// The duplicate check runs before validation, so a repeated document number returns at
        /// once with only the duplicate notification added and nothing saved; otherwise the same
        /// instance is returned, saved only if Valid.
        /// </summary>
        public async Task<Empresa> Adicionar(Empresa empresa)
        {
            var empresadb = await _empresaRepository.ObterPorDocumento(empresa.Documento.Numero);

            if (empresadb != null)
            {
                empresa.AddNotification("Documento", $"A ampresa com documento: {empresadb.Documento.NumeroFormatado}, já existe no sistema");
                return empresa;
            }

            if (empresa.Valid)
            {
                _empresaRepository.Adicionar(empresa);
                await _empresaRepository.UnitOfWork.Commit();
            }
            return empresa;
        }

        /// <summary>
        /// An unknown Id returns the argument with a notification. Otherwise name, document, state,
        /// certificate, configuration and accounting integration are copied onto the stored
        /// company, and that stored entity is returned, so notifications raised by its own methods
        /// reach the caller.
        /// </summary>
        public async Task<Empresa> Alterar(Empresa empresa)
        {
            var empresadb = await _empresaRepository.ObterPorId(empresa.Id);

            if (empresadb == null)
            {
                empresa.AddNotification("Documento", $"A ampresa com documento: {empresa.Documento.NumeroFormatado}, não existe no sistema");
                return empresa;
            }

            empresadb.Alterar(empresa.Documento.Numero, empresa.Nome, empresa.UF.ToString());
            empresadb.AlterarCertificado(empresa.CertificadoDigital.NumeroSerie, empresa.CertificadoDigital.CaminhoArquivo, empresa.CertificadoDigital.Senha.Decriptografada, empresa.CertificadoDigital.TipoCertificado, empresa.CertificadoDigital.DataValidade);
            empresadb.AlterarConfiguracao(empresa.Configuracao.SincronizaNFeAutomaticamente, empresa.Configuracao.ManifestaCienciaAutomaticamente, empresa.Configuracao.BaixarXmlComAutorizacaoAutXML, empresa.Configuracao.TipoAmbiente, empresa.Configuracao.SincronizaCTeAutomaticamente, empresa.Configuracao.SincronizaNfe, empresa.Configuracao.SincronizaCte, empresa.Configuracao.SincronizaPGDas, empresa.Configuracao.UltimoNsuNfe, empresa.Configuracao.UltimoNsuCte, empresa.Configuracao.EmailEnvioXmls, empresa.Configuracao.BaixarXmlComAutorizacaoTransp, empresa.Configuracao.CaminhoNfeSaida, empresa.Configuracao.CaminhoCteSaida);
            empresadb.DefinirIntegracaoContabil(empresa.IntegracaoContabil.ContabilEmpresaId, empresa.IntegracaoContabil.IntegracaoContabilAtiva);


            // Active status only moves one way here: an inactive submission deactivates the stored
            // company, but an active one never reactivates it.
            if (!empresa.Ativo)
            {
                empresadb.Desativar();
            }

            if (empresadb.Valid)
            {
                _empresaRepository.Alterar(empresadb);
                await _empresaRepository.UnitOfWork.Commit();
            }
            return empresadb;
        }

        /// <summary>
        /// An unknown Id is ignored without error; otherwise the company is deactivated and
        /// committed with no Valid check.
        /// </summary>
        public async Task Desativar(int empresaId)
        {
            var empresa = await _empresaRepository.ObterPorId(empresaId);

            if (empresa == null)
            {
                return;
            }

            empresa.Desativar();

            _empresaRepository.Alterar(empresa);
            await _empresaRepository.UnitOfWork.Commit();
        }

        public Task<Empresa> ObterPorDocumento(string documento)
        {
            return _empresaRepository.ObterPorDocumento(documento);
        }

        public Task<Empresa> ObterPorId(long id)
        {
            return _empresaRepository.ObterPorId(id);
        }

        public Task<IEnumerable<Empresa>> ObterTodos()
        {
            return _empresaRepository.ObterTodos();
        }

        /// <summary>
        /// The repository returns every company with an A1 certificate and the NF-e flag is tested
        /// in memory; the next three methods follow the same pattern for A3 and for CT-e.
        /// </summary>
        public async Task<IEnumerable<Empresa>> ObterPorCertificadoA1Nfe()
        {
            var empresasA1 = await _empresaRepository.ObterPorTipoCertificadoA1();

            return empresasA1.Where(x => x.Configuracao.SincronizaNfe);
        }

        public async Task<IEnumerable<Empresa>> ObterPorCertificadoA3Nfe()
        {
            var empresasA3 = await _empresaRepository.ObterPorTipoCertificadoA3();

            return empresasA3.Where(x => x.Configuracao.SincronizaNfe);
        }

        public async Task<IEnumerable<Empresa>> ObterPorCertificadoA1Cte()
        {
            var empresasA1 = await _empresaRepository.ObterPorTipoCertificadoA1();

            return empresasA1.Where(x => x.Configuracao.SincronizaCte);
        }

        public async Task<IEnumerable<Empresa>> ObterPorCertificadoA3Cte()
        {
            var empresasA3 = await _empresaRepository.ObterPorTipoCertificadoA3();

            return empresasA3.Where(x => x.Configuracao.SincronizaCte);
        }

        /// <summary>
        /// This and the next two methods load every company and filter in memory by one
        /// configuration flag.
        /// </summary>
        public async Task<IEnumerable<Empresa>> ObterEmpresasPGDas()
        {
            var empresasBd = await _empresaRepository.ObterTodos();

            return empresasBd.Where(x => x.Configuracao.SincronizaPGDas);
        }

        public async Task<IEnumerable<Empresa>> ObterPorTipoNfe()
        {
            var empresasBd = await _empresaRepository.ObterTodos();

            return empresasBd.Where(x => x.Configuracao.SincronizaNfe);
        }

        public async Task<IEnumerable<Empresa>> ObterPorTipoCte()
        {
            var empresasBd = await _empresaRepository.ObterTodos();

            return empresasBd.Where(x => x.Configuracao.SincronizaCte);
        }

        /// <summary>
        /// Example: with diasAntes = 30 the limit is today plus 30 days, and every company whose
        /// certificate expires on or before that day is returned, including those already expired.
        /// Zero gives today, a negative value moves the limit into the past, and DateTime.Now ties
        /// the limit to the local clock.
        /// </summary>
        public async Task<IEnumerable<Empresa>> ObterCertificadosAVencer(int diasAntes)
        {
            var dataVencimento = DateTime.Now.Date.AddDays(diasAntes);
            var empresasBd = await _empresaRepository.ObterTodos();
            return empresasBd.Where(x => x.CertificadoDigital.DataValidade.Date <= dataVencimento.Date);
        }

        public void Dispose()
        {
            _empresaRepository.Dispose();
        }
    }
}
