/*
 * Declares storage access for NfeResumidaSaida in the same shape as INfeResumidaRepository, with
 * single and batch write overloads. It has no event, status, no-XML or plain period queries.
 */
using Zenroren.MDFe.Domain.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Interfaces
{
    public interface INfeResumidaSaidaRepository : IRepository<NfeResumidaSaida>
    {
        void Adicionar(NfeResumidaSaida nfeResumidaSaida);
        void Alterar(NfeResumidaSaida nfeResumidaSaida);
        void Adicionar(IEnumerable<NfeResumidaSaida> nfeResumidas);
        void Alterar(IEnumerable<NfeResumidaSaida> nfeResumidas);
        Task<NfeResumidaSaida> ObterPorChaveEmpresaId(string chave, int empresaId);
        Task<NfeResumidaSaida> ObterPorId(long id);
        /// <summary>
        /// This is the only period query declared for NfeResumidaSaida.
        /// </summary>
        Task<IEnumerable<NfeResumidaSaida>> ObterPorEmpresaEPeriodoComXmls(long empresaId, DateTime dataEmissaoInicial, DateTime dataEmissaoFinal);
        Task<IEnumerable<NfeResumidaSaida>> ObterTodosAtivos();
        Task<IEnumerable<NfeResumidaSaida>> ObterTodos();
        Task<IEnumerable<NfeResumidaSaida>> ObterPorPaginacao(int empresaId, int pagina, int qtdeRegistro);
        /// <summary>
        /// Mirrors QtdeNfePorEmpresa: it takes an int empresaId and yields a long count.
        /// </summary>
        Task<long> QtdeNfeSaidaPorEmpresa(int empresaId);
    }
}
