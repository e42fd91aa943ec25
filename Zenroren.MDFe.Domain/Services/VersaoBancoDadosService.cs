using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Services
{
    public class VersaoBancoDadosService : IVersaoBancoDadosService
    {
        private readonly IVersaoBancoDadosRepository _versaoBancoDadosRepository;
        private readonly IVersoesRepository _versoesRepository;

        public VersaoBancoDadosService(IVersaoBancoDadosRepository versaoBancoDadosRepository, IVersoesRepository versoesRepository)
        {
            _versaoBancoDadosRepository = versaoBancoDadosRepository;
            _versoesRepository = versoesRepository;
        }

        /// <summary>
        /// Every script with an id above the stored version runs in the order returned, and the
        /// in-memory version advances after each one. The version reached is written once, after
        /// all scripts have run or one has failed, so those that ran are not run again. Any
        /// exception reaches the caller.
        /// </summary>
        public async Task ExecutarScripts()
        {
            var versaoBd = await _versaoBancoDadosRepository.ObterVersaoBD();
            var scripts = await _versoesRepository.ObterMaiorQueId(versaoBd.Versao);

            // If there is nothing newer than the stored version, return without writing.
            if (scripts?.Count() == 0) return;

            try
            {
                foreach (var x in scripts)
                {
                    _versaoBancoDadosRepository.ExecuteScript(x.Script);
                    versaoBd.AlterarVersao(x.Id);
                }
            }
            finally
            {
                // The record is reloaded by id and updated from the copy that was advanced in the
                // loop.
                var versao = await _versaoBancoDadosRepository.ObterPorId(versaoBd.Id);

                versao.AlterarVersao(versaoBd.Versao);

                _versaoBancoDadosRepository.Alterar(versao);
                await _versaoBancoDadosRepository.UnitOfWork.Commit();
            }
        }

        public async Task<VersaoApp> ObterVersaoApp()
        {
            return await _versaoBancoDadosRepository.ObterVersaoApp();
        }

        public void Dispose()
        {
            _versaoBancoDadosRepository?.Dispose();
            _versoesRepository?.Dispose();
        }
    }
}
