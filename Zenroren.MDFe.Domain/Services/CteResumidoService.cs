/*
 * Stores summarized CT-e records through a repository, refusing any whose key is already stored,
 * and forwards queries by id, key, company and period, and page. Both Adicionar overloads look
 * each key up before saving and report duplicates as notifications rather than exceptions. Period
 * queries widen their bounds to whole days, and the page size is capped before the repository is
 * asked.
 */
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Services
{
    public class CteResumidoService : ICteResumidoService
    {
        private readonly ICteResumidoRepository _repository;

        public CteResumidoService(ICteResumidoRepository repository)
        {
            _repository = repository;
        }

        public async Task<CteResumido> Adicionar(CteResumido cteResumido)
        {
            var cteResuEncontrada = await _repository.ObterPorChave(cteResumido.ChaveCte.Chave);
            if (cteResuEncontrada != null)
            {
                // When the key exists, the stored record gets the notification and replaces the
                // input, both for the Valid check and as the return value. The caller therefore
                // receives the existing record carrying the message.
                cteResuEncontrada.AddNotification("ChaveNFE", $"CT-e com a chave: {cteResuEncontrada.ChaveCte}, já existe no sistema");
                cteResumido = cteResuEncontrada;
            }

            if (cteResumido.Valid)
            {
                _repository.Adicionar(cteResumido);
                await _repository.UnitOfWork.Commit();
            }

            return cteResumido;
        }

        /// <summary>
        /// Each item is checked against stored keys, all accepted items are saved in one commit,
        /// and every input item is returned. Example: input A (key stored), B (valid), C (invalid)
        /// returns B, A, C, with A carrying the duplicate notification.
        /// </summary>
        public async Task<IEnumerable<CteResumido>> Adicionar(IEnumerable<CteResumido> cteResumidos)
        {
            List<CteResumido> cteRetorno = new List<CteResumido>();
            ICollection<CteResumido> cteResumidosOk = new List<CteResumido>();

            foreach (var cteResumido in cteResumidos)
            {
                var cteResuEncontrada = await _repository.ObterPorChave(cteResumido.ChaveCte.Chave);
                if (cteResuEncontrada != null)
                {
                    cteResumido.AddNotification("ChaveNFE", $"CT-e com a chave: {cteResuEncontrada.ChaveCte}, já existe no sistema");
                    continue;
                }

                if (cteResumido.Valid)
                    cteResumidosOk.Add(cteResumido);
            }

            if (cteResumidosOk.Count > 0)
            {
                this._repository.Adicionar(cteResumidosOk);
                await _repository.UnitOfWork.Commit();
                cteRetorno.AddRange(cteResumidosOk);
            }

            // Except yields the skipped items in input order and drops repeated references among
            // them.
            cteRetorno.AddRange(cteResumidos.Except(cteResumidosOk));
            return cteRetorno;
        }

        public async Task DefinirEtiquetaDfe(CteResumido cteResumido)
        {
            var cteResumidoEncontrada = await _repository.ObterPorId(cteResumido.Id);
            // Requires a stored record with this Id and an EtiquetaDfeId on the input; otherwise
            // the dereference or .Value throws.
            cteResumidoEncontrada.DefinirEtiqueta(cteResumido.EtiquetaDfeId.Value);

            if (cteResumidoEncontrada.Valid)
            {
                _repository.Alterar(cteResumidoEncontrada);
                await _repository.UnitOfWork.Commit();
            }
        }

        public async Task<CteResumido> ObterPorId(int id)
        {
            return await _repository.ObterPorId(id);
        }

        public async Task<CteResumido> ObterPorChave(string chave)
        {
            return await _repository.ObterPorChave(chave);
        }

        public async Task<IEnumerable<CteResumido>> ObterPorEmpresaEPeriodo(long id, DateTime dataEmissaoInicial, DateTime dataEmissaoFinal)
        {
            // Bounds are widened to whole days: an initial value at 14:30 becomes 00:00:00 of its
            // day, and a final value at 08:00 becomes 23:59:59 of its day. The Kind of both new
            // values is Unspecified.
            dataEmissaoInicial = new DateTime(dataEmissaoInicial.Year, dataEmissaoInicial.Month, dataEmissaoInicial.Day, 0, 0, 0);
            dataEmissaoFinal   = new DateTime(dataEmissaoFinal.Year, dataEmissaoFinal.Month, dataEmissaoFinal.Day, 23, 59, 59);
            return await _repository.ObterPorEmpresaEPeriodo(id, dataEmissaoInicial, dataEmissaoFinal);
        }

        public async Task<IEnumerable<CteResumido>> ObterPorEmpresaEPeriodoComXml(long id, DateTime dataEmissaoInicial, DateTime dataEmissaoFinal)
        {
            dataEmissaoInicial = new DateTime(dataEmissaoInicial.Year, dataEmissaoInicial.Month, dataEmissaoInicial.Day, 0, 0, 0);
            dataEmissaoFinal   = new DateTime(dataEmissaoFinal.Year, dataEmissaoFinal.Month, dataEmissaoFinal.Day, 23, 59, 59);
            return await _repository.ObterPorEmpresaEPeriodoComXml(id, dataEmissaoInicial, dataEmissaoFinal);
        }

        public async Task<IEnumerable<CteResumido>> ObterPorPaginacao(int empresaId, int pagina, int qtdeRegistro)
        {
            // Caps the page size at 1000, so a request for 5000 is sent as 1000. Zero or negative
            // values pass through unchanged.
            qtdeRegistro = qtdeRegistro > 1000 ? 1000 : qtdeRegistro;
            return await _repository.ObterPorPaginacao(empresaId, pagina, qtdeRegistro);
        }

        public async Task<long> QtdeCte()
        {
            // Counts through the per-company query with company id 0; what that id selects is
            // decided by the repository.
            int empresaId = 0;
            return await _repository.QtdeCtePorEmpresa(empresaId);
        }

        public async Task<long> QtdeCtePorEmpresa(int empresaId)
        {
            return await _repository.QtdeCtePorEmpresa(empresaId);
        }

        public void Dispose()
        {
            _repository?.Dispose();
        }
    }
}
