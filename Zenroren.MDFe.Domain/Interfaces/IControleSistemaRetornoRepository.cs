/*
 * Asynchronously stores one return entry holding reseller and client ids, machine name, operator,
 * current version and error log.
 */
using Zenroren.MDFe.Domain.Models;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Interfaces
{
    public interface IControleSistemaRetornoRepository
    {
        Task IncluirRetorno(int revendaId, int clienteId, string nomeComputador, string operadorNome, string versaoAtual, string logErro);
    }
}
