/*
 * Declares storage access for NfeResumida and for its NfeResumidaEvento records. Writes come as
 * synchronous single and batch overloads, and queries and counts are asynchronous. Event records
 * are added through this repository, since only NfeResumida is given as its IRepository type.
 */
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Interfaces
{
    public interface INfeResumidaRepository : IRepository<NfeResumida>
    {
        void Adicionar(NfeResumida nfeResumida);
        void Alterar(NfeResumida nfeResumida);
        void Adicionar(IEnumerable<NfeResumida> nfeResumidas);
        void Alterar(IEnumerable<NfeResumida> nfeResumidas);
        void AdicionarEvento(NfeResumidaEvento evento);
        void AdicionarEvento(IEnumerable<NfeResumidaEvento> eventos);
        /// <summary>
        /// Looks up a record by chave together with an int empresaId, while the period, status and
        /// no-XML queries take a long empresaId.
        /// </summary>
        Task<NfeResumida> ObterPorChaveEmpresaId(string chave, int empresaId);
        Task<NfeResumida> ObterPorId(long id);
        Task<IEnumerable<NfeResumida>> ObterTodosAtivos();
        Task<IEnumerable<NfeResumida>> ObterTodos();
        Task<IEnumerable<NfeResumida>> ObterPorEmpresaEPeriodo(long empresaId, DateTime dataEmissaoInicial, DateTime dataEmissaoFinal);
        /// <summary>
        /// Takes the same parameters as ObterPorEmpresaEPeriodo.
        /// </summary>
        Task<IEnumerable<NfeResumida>> ObterPorEmpresaEPeriodoComXmls(long empresaId, DateTime dataEmissaoInicial, DateTime dataEmissaoFinal);
        Task<IEnumerable<NfeResumida>> ObterPorEmpresaEStatusNfe(long empresaId, EStatusNfe statusNfe);
        Task<IEnumerable<NfeResumida>> ObterPorEmpresaESemXml(long empresaId);
        /// <summary>
        /// Returns one page of records for the Empresa, with the page size given by qtdeRegistro.
        /// </summary>
        Task<IEnumerable<NfeResumida>> ObterPorPaginacao(int empresaId, int pagina, int qtdeRegistro);
        /// <summary>
        /// Both counts take an int empresaId and yield a long.
        /// </summary>
        Task<long> QtdeNfePorEmpresa(int empresaId);
        Task<long> QtdeNfePorEmpresaSemXml(int empresaId);
    }
}
