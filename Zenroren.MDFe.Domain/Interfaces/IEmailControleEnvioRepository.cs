/*
 * Repository contract for EmailControleEnvio records, queried by id, by company, by month and year
 * reference, or by company and reference together.
 */
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Interfaces
{
    public interface IEmailControleEnvioRepository : IRepository<EmailControleEnvio>
    {
        void Adicionar(EmailControleEnvio emailControleEnvio);
        void Alterar(EmailControleEnvio emailControleEnvio);

        Task<EmailControleEnvio> ObterPorId(long id);
        /// <summary>
        /// Returns a single record for the company, month and year, while ObterPorEmpresaReferencia
        /// returns every record for the same three values.
        /// </summary>
        Task<EmailControleEnvio> ObterPorEmpresaReferenciaEnviadoAutomaticamente(int empresaId, int mes, int ano);
        Task<System.Collections.Generic.IEnumerable<EmailControleEnvio>> ObterPorEmpresaReferencia(int empresaId, int mes, int ano);
        Task<System.Collections.Generic.IEnumerable<EmailControleEnvio>> ObterPorReferencia(int mes, int ano);
        Task<System.Collections.Generic.IEnumerable<EmailControleEnvio>> ObterTodos();
        Task<System.Collections.Generic.IEnumerable<EmailControleEnvio>> ObterPorEmpresaId(int empresaId);
    }
}
