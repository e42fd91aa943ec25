/*
 * Keeps summarized NF-e records in a repository and moves them through their events. Additions
 * look each record up by access key and company first, so a key already stored for a company is
 * not added again. Updates and events load the stored record by Id, apply changes through its own
 * methods, and write and commit only when it is Valid, returning the stored record rather than the
 * argument. Reads pass straight through, except that date ranges are widened to whole days and
 * page size is capped.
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
    public class NfeResumidaService : INfeResumidaService
    {
        private readonly INfeResumidaRepository _repository;

        public NfeResumidaService(INfeResumidaRepository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// When a record with the same key and company already exists, the duplicate notification
        /// goes on the stored record and that record replaces the argument, so the caller receives
        /// the stored one rather than its own.
        /// </summary>
        public async Task<NfeResumida> Adicionar(NfeResumida nfeResumida)
        {
            var nfedb = await _repository.ObterPorChaveEmpresaId(nfeResumida.ChaveNfe.Chave, nfeResumida.EmpresaId);

            if (nfedb != null)
            {
                nfedb.AddNotification("ChaveNFE", $"NF-e com a chave: {nfedb.ChaveNfe.Chave}, já existe no sistema");
                nfeResumida = nfedb;
            }

            if (nfeResumida.Valid)
            {
                _repository.Adicionar(nfeResumida);
                await _repository.UnitOfWork.Commit();
            }
            return nfeResumida;
        }

        /// <summary>
        /// Each item is checked against the repository with its own query. Duplicates receive a
        /// notification, invalid items are skipped without one, and only valid new items are
        /// collected for a single add and commit.
        /// </summary>
        public async Task<IEnumerable<NfeResumida>> Adicionar(IEnumerable<NfeResumida> nfeResumidas)
        {
            var nfeRetorno = new List<NfeResumida>();
            ICollection<NfeResumida> nfeResumidasOk = new List<NfeResumida>();

            foreach (var nfe in nfeResumidas)
            {
                // The lookup only sees stored records, so two items with the same key and company
                // in one batch both pass this check when neither is stored yet.
                var nfedb = await _repository.ObterPorChaveEmpresaId(nfe.ChaveNfe.Chave, nfe.EmpresaId);

                if (nfedb != null)
                {
                    nfe.AddNotification("ChaveNFE", $"NF-e com a chave: {nfedb.ChaveNfe.Chave}, já existe no sistema");
                }
                else if (nfe.Valid)
                {
                    nfeResumidasOk.Add(nfe);
                }
            }

            // When nothing qualifies the repository is not touched and nothing is committed, so an
            // empty or fully rejected batch writes nothing.
            if (nfeResumidasOk.Count > 0)
            {
                _repository.Adicionar(nfeResumidasOk);
                await _repository.UnitOfWork.Commit();
                nfeRetorno.AddRange(nfeResumidasOk);
            }

            // The result lists the saved items first, then the other input items in input order;
            // Except yields each remaining element once, by the type's equality.
            nfeRetorno.AddRange(nfeResumidas.Except(nfeResumidasOk));

            return nfeRetorno;
        }

        /// <summary>
        /// Status, XML path and recipient are always overwritten from the argument, but XML content
        /// is copied only when the stored record has none or an empty one, so an existing XML is
        /// never replaced.
        /// </summary>
        public async Task Alterar(NfeResumida nfeResumida)
        {
            var nfe = await _repository.ObterPorId(nfeResumida.Id);

            nfe.AlterarStatusNFe(nfeResumida.Status);

            nfe.DefinirCaminhoXml(nfeResumida.CaminhoXml);
            nfe.AlterarDestinatario(nfeResumida.Destinatario.Documento.Numero, nfeResumida.Destinatario.Nome);

            if (nfeResumida.Xml != null)
            {
                if (nfe.Xml == null || string.IsNullOrEmpty(nfe?.Xml.Xml))
                {
                    nfe.DefinirXml(nfeResumida.Xml.Xml);
                }
            }

            if (nfe.Valid)
            {
                _repository.Alterar(nfe);
                await _repository.UnitOfWork.Commit();
            }
        }

        public async Task DefinirEtiquetaDfe(NfeResumida nfeResumida)
        {
            var nfe = await _repository.ObterPorId(nfeResumida.Id);

            // EtiquetaDfeId must have a value: reading Value on an empty nullable throws
            // InvalidOperationException before anything is saved.
            nfe.DefinirEtiqueta(nfeResumida.EtiquetaDfeId.Value);

            if (nfe.Valid)
            {
                _repository.Alterar(nfe);
                await _repository.UnitOfWork.Commit();
            }
        }

        public async Task<NfeResumida> ObterPorId(int id)
        {
            return await _repository.ObterPorId(id);
        }

        public async Task<NfeResumida> ObterPorChaveEmpresaId(string chave, int empresaId)
        {
            return await _repository.ObterPorChaveEmpresaId(chave, empresaId);
        }

        /// <summary>
        /// Example: a start at 14:20 becomes 00:00:00 of that day and an end at 08:00 becomes
        /// 23:59:59 of its day, so both boundary days are covered in full; the new values are built
        /// without the inputs' DateTimeKind.
        /// </summary>
        public async Task<IEnumerable<NfeResumida>> ObterPorEmpresaEPeriodo(long empresaId, DateTime dataEmissaoInicial, DateTime dataEmissaoFinal)
        {
            dataEmissaoInicial = new DateTime(dataEmissaoInicial.Year, dataEmissaoInicial.Month, dataEmissaoInicial.Day, 0, 0, 0);
            dataEmissaoFinal = new DateTime(dataEmissaoFinal.Year, dataEmissaoFinal.Month, dataEmissaoFinal.Day, 23, 59, 59);

            return await _repository.ObterPorEmpresaEPeriodo(empresaId, dataEmissaoInicial, dataEmissaoFinal);
        }

        /// <summary>
        /// Same whole-day widening as ObterPorEmpresaEPeriodo before calling the repository's
        /// ComXmls query.
        /// </summary>
        public async Task<IEnumerable<NfeResumida>> ObterPorEmpresaEPeriodoComXmls(long empresaId, DateTime dataEmissaoInicial, DateTime dataEmissaoFinal)
        {
            dataEmissaoInicial = new DateTime(dataEmissaoInicial.Year, dataEmissaoInicial.Month, dataEmissaoInicial.Day, 0, 0, 0);
            dataEmissaoFinal = new DateTime(dataEmissaoFinal.Year, dataEmissaoFinal.Month, dataEmissaoFinal.Day, 23, 59, 59);

            return await _repository.ObterPorEmpresaEPeriodoComXmls(empresaId, dataEmissaoInicial, dataEmissaoFinal);
        }

        public async Task<IEnumerable<NfeResumida>> ObterPorEmpresaEStatusNfeVerificada(int empresaId)
        {
            return await _repository.ObterPorEmpresaEStatusNfe(empresaId, EStatusNfe.Verificada);
        }

        public async Task<IEnumerable<NfeResumida>> ObterPorEmpresaESemXml(long empresaId)
        {
            return await _repository.ObterPorEmpresaESemXml(empresaId);
        }

        public async Task<IEnumerable<NfeResumida>> ObterPorPaginacao(int empresaId, int pagina, int qtdeRegistro)
        {
            // Example: 5000 is cut to 1000 and 50 stays 50; zero and negative values pass through
            // unchanged to the repository.
            qtdeRegistro = qtdeRegistro > 1000 ? 1000 : qtdeRegistro;
            return await _repository.ObterPorPaginacao(empresaId, pagina, qtdeRegistro);
        }

        /// <summary>
        /// Calls the per-company count with empresaId 0; which records 0 selects is decided by the
        /// repository.
        /// </summary>
        public async Task<long> QtdeNfe()
        {
            return await _repository.QtdeNfePorEmpresa(0);
        }

        public async Task<long> QtdeNfePorEmpresa(int empresaId)
        {
            return await _repository.QtdeNfePorEmpresa(empresaId);
        }

        public async Task<long> QtdeNfePorEmpresaSemXml(int empresaId)
        {
            return await _repository.QtdeNfePorEmpresaSemXml(empresaId);
        }

        /// <summary>
        /// Unlike the fixed-status events below, the status here comes from the argument, and this
        /// is the only event method that also updates the XML path; the event is then appended to
        /// the stored record.
        /// </summary>
        public async Task<NfeResumida> EventoDownload(NfeResumida nfeResumida, NfeResumidaEvento evento)
        {
            var nfe = await _repository.ObterPorId(nfeResumida.Id);

            nfe.AlterarStatusNFe(nfeResumida.Status);

            // Only EldeVex and Terceiro change who manifested the document; any other value leaves
            // the stored one as it is.
            if (nfeResumida.ManifestadaPor != EManifestadaPor.SemManifesto)
            {
                if (nfeResumida.ManifestadaPor == EManifestadaPor.EldeVex)
                    nfe.FoiManifestadoPeloEldeVex();

                if (nfeResumida.ManifestadaPor == EManifestadaPor.Terceiro)
                    nfe.FoiManifestadoPorTerceiro();
            }

            nfe.DefinirCaminhoXml(nfeResumida.CaminhoXml);
            nfe.AdicionarEvento(evento);

            if (nfe.Valid)
            {
                _repository?.Alterar(nfe);
                await _repository?.UnitOfWork.Commit();
            }

            return nfe;
        }

        /// <summary>
        /// Sets CienciaOk whatever status the argument carries, applies the same manifested-by rule
        /// as EventoDownload and appends the event; the next three methods differ only in the
        /// status they set.
        /// </summary>
        public async Task<NfeResumida> EventoCienciaDaOperacao(NfeResumida nfeResumida, NfeResumidaEvento evento)
        {
            var nfe = await _repository.ObterPorId(nfeResumida.Id);

            nfe.AlterarStatusNFe(EStatusNfe.CienciaOk);

            if (nfeResumida.ManifestadaPor != EManifestadaPor.SemManifesto)
            {
                if (nfeResumida.ManifestadaPor == EManifestadaPor.EldeVex)
                    nfe.FoiManifestadoPeloEldeVex();

                if (nfeResumida.ManifestadaPor == EManifestadaPor.Terceiro)
                    nfe.FoiManifestadoPorTerceiro();
            }

            nfe.AdicionarEvento(evento);

            if (nfe.Valid)
            {
                _repository?.Alterar(nfe);
                await _repository?.UnitOfWork.Commit();
            }

            return nfe;
        }

        public async Task<NfeResumida> EventoConfirmacaoDaOperacao(NfeResumida nfeResumida, NfeResumidaEvento evento)
        {
            var nfe = await _repository.ObterPorId(nfeResumida.Id);

            // Same steps as EventoCienciaDaOperacao, with ConfirmacaoOk as the status.
            nfe.AlterarStatusNFe(EStatusNfe.ConfirmacaoOk);

            if (nfeResumida.ManifestadaPor != EManifestadaPor.SemManifesto)
            {
                if (nfeResumida.ManifestadaPor == EManifestadaPor.EldeVex)
                    nfe.FoiManifestadoPeloEldeVex();

                if (nfeResumida.ManifestadaPor == EManifestadaPor.Terceiro)
                    nfe.FoiManifestadoPorTerceiro();
            }

            nfe.AdicionarEvento(evento);

            if (nfe.Valid)
            {
                _repository?.Alterar(nfe);
                await _repository?.UnitOfWork.Commit();
            }

            return nfe;
        }

        public async Task<NfeResumida> EventoDesconhecimentoDaOperacao(NfeResumida nfeResumida, NfeResumidaEvento evento)
        {
            var nfe = await _repository.ObterPorId(nfeResumida.Id);

            // Same steps as EventoCienciaDaOperacao, with DesconhecimentoOk as the status.
            nfe.AlterarStatusNFe(EStatusNfe.DesconhecimentoOk);

            if (nfeResumida.ManifestadaPor != EManifestadaPor.SemManifesto)
            {
                if (nfeResumida.ManifestadaPor == EManifestadaPor.EldeVex)
                    nfe.FoiManifestadoPeloEldeVex();

                if (nfeResumida.ManifestadaPor == EManifestadaPor.Terceiro)
                    nfe.FoiManifestadoPorTerceiro();
            }

            nfe.AdicionarEvento(evento);

            if (nfe.Valid)
            {
                _repository?.Alterar(nfe);
                await _repository?.UnitOfWork.Commit();
            }

            return nfe;
        }

        public async Task<NfeResumida> EventoOperacaoNaoRealizada(NfeResumida nfeResumida, NfeResumidaEvento evento)
        {
            var nfe = await _repository.ObterPorId(nfeResumida.Id);

            // Same steps as EventoCienciaDaOperacao, with NaoRealizadaOk as the status.
            nfe.AlterarStatusNFe(EStatusNfe.NaoRealizadaOk);

            if (nfeResumida.ManifestadaPor != EManifestadaPor.SemManifesto)
            {
                if (nfeResumida.ManifestadaPor == EManifestadaPor.EldeVex)
                    nfe.FoiManifestadoPeloEldeVex();

                if (nfeResumida.ManifestadaPor == EManifestadaPor.Terceiro)
                    nfe.FoiManifestadoPorTerceiro();
            }

            nfe.AdicionarEvento(evento);

            if (nfe.Valid)
            {
                _repository?.Alterar(nfe);
                await _repository?.UnitOfWork.Commit();
            }

            return nfe;
        }

        /// <summary>
        /// Only appends the event: status, manifested-by and XML path stay as stored. The four
        /// methods that follow do the same for their own event kinds.
        /// </summary>
        public async Task<NfeResumida> EventoCartaCorrecao(NfeResumida nfeResumida, NfeResumidaEvento evento)
        {
            var nfe = await _repository.ObterPorId(nfeResumida.Id);

            nfe.AdicionarEvento(evento);

            if (nfe.Valid)
            {
                _repository?.Alterar(nfe);
                await _repository?.UnitOfWork.Commit();
            }

            return nfe;
        }

        public async Task<NfeResumida> EventoCancelamento(NfeResumida nfeResumida, NfeResumidaEvento evento)
        {
            var nfe = await _repository.ObterPorId(nfeResumida.Id);

            nfe.AdicionarEvento(evento);

            if (nfe.Valid)
            {
                _repository?.Alterar(nfe);
                await _repository?.UnitOfWork.Commit();
            }

            return nfe;
        }

        public async Task<NfeResumida> EventoCancelamentoSubstituicao(NfeResumida nfeResumida, NfeResumidaEvento evento)
        {
            var nfe = await _repository.ObterPorId(nfeResumida.Id);

            nfe.AdicionarEvento(evento);

            if (nfe.Valid)
            {
                _repository?.Alterar(nfe);
                await _repository?.UnitOfWork.Commit();
            }

            return nfe;
        }

        public async Task<NfeResumida> EventoNfceEpec(NfeResumida nfeResumida, NfeResumidaEvento evento)
        {
            var nfe = await _repository.ObterPorId(nfeResumida.Id);

            nfe.AdicionarEvento(evento);

            if (nfe.Valid)
            {
                _repository?.Alterar(nfe);
                await _repository?.UnitOfWork.Commit();
            }

            return nfe;
        }

        public async Task<NfeResumida> OutrosEventos(NfeResumida nfeResumida, NfeResumidaEvento evento)
        {
            var nfe = await _repository.ObterPorId(nfeResumida.Id);

            nfe.AdicionarEvento(evento);

            if (nfe.Valid)
            {
                _repository?.Alterar(nfe);
                await _repository?.UnitOfWork.Commit();
            }

            return nfe;
        }

        /// <summary>
        /// Disposes the repository passed to the constructor, so the service owns it.
        /// </summary>
        public void Dispose()
        {
            _repository?.Dispose();
        }
    }
}
