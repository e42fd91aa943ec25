/*
 * Declares the asynchronous NfeResumida service operations: adding one or many, altering,
 * labelling, applying events, querying and counting. Each Evento method takes the NfeResumida and
 * an NfeResumidaEvento and yields an NfeResumida, so each event kind has its own entry point. Id
 * types differ from the repository: ObterPorId takes an int here but a long in
 * INfeResumidaRepository.
 */
using Zenroren.MDFe.Domain.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Interfaces
{
    public interface INfeResumidaService : IDisposable
    {
        Task<NfeResumida> Adicionar(NfeResumida nfeResumida);
        /// <summary>
        /// This batch overload yields a sequence, unlike the repository's void batch Adicionar.
        /// </summary>
        Task<IEnumerable<NfeResumida>> Adicionar(IEnumerable<NfeResumida> nfeResumidas);
        Task Alterar(NfeResumida nfeResumida);
        /// <summary>
        /// Returns a plain Task with no result, as does Alterar.
        /// </summary>
        Task DefinirEtiquetaDfe(NfeResumida nfeResumida);
        Task<NfeResumida> EventoDownload(NfeResumida nfeResumida, NfeResumidaEvento evento);
        Task<NfeResumida> EventoCienciaDaOperacao(NfeResumida nfeResumida, NfeResumidaEvento evento);
        Task<NfeResumida> EventoConfirmacaoDaOperacao(NfeResumida nfeResumida, NfeResumidaEvento evento);
        Task<NfeResumida> EventoDesconhecimentoDaOperacao(NfeResumida nfeResumida, NfeResumidaEvento evento);
        Task<NfeResumida> EventoOperacaoNaoRealizada(NfeResumida nfeResumida, NfeResumidaEvento evento);
        Task<NfeResumida> EventoCartaCorrecao(NfeResumida nfeResumida, NfeResumidaEvento evento);
        Task<NfeResumida> EventoCancelamento(NfeResumida nfeResumida, NfeResumidaEvento evento);
        Task<NfeResumida> EventoCancelamentoSubstituicao(NfeResumida nfeResumida, NfeResumidaEvento evento);
        Task<NfeResumida> EventoNfceEpec(NfeResumida nfeResumida, NfeResumidaEvento evento);
        /// <summary>
        /// Has the same signature as the specific event methods above.
        /// </summary>
        Task<NfeResumida> OutrosEventos(NfeResumida nfeResumida, NfeResumidaEvento evento);
        Task<IEnumerable<NfeResumida>> ObterPorEmpresaEPeriodo(long empresaId, DateTime dataEmissaoInicial, DateTime dataEmissaoFinal);
        Task<IEnumerable<NfeResumida>> ObterPorEmpresaEPeriodoComXmls(long empresaId, DateTime dataEmissaoInicial, DateTime dataEmissaoFinal);
        Task<NfeResumida> ObterPorId(int id);
        Task<NfeResumida> ObterPorChaveEmpresaId(string chave, int empresaId);
        Task<IEnumerable<NfeResumida>> ObterPorPaginacao(int empresaId, int pagina, int qtdeRegistro);
        /// <summary>
        /// Takes no status argument, unlike the repository's ObterPorEmpresaEStatusNfe, which needs
        /// an EStatusNfe.
        /// </summary>
        Task<IEnumerable<NfeResumida>> ObterPorEmpresaEStatusNfeVerificada(int empresaId);
        Task<IEnumerable<NfeResumida>> ObterPorEmpresaESemXml(long empresaId);
        /// <summary>
        /// Takes no empresaId, and INfeResumidaRepository declares no count without parameters.
        /// </summary>
        Task<long> QtdeNfe();
        Task<long> QtdeNfePorEmpresa(int empresaId);
        Task<long> QtdeNfePorEmpresaSemXml(int empresaId);
    }
}
