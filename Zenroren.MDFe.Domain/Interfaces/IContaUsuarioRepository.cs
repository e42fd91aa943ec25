/*
 * Repository contract for ContaUsuario on top of IRepository, with synchronous add and update and
 * asynchronous lookup by long id or of all records.
 */
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Interfaces
{
    public interface IContaUsuarioRepository : IRepository<ContaUsuario>
    {
        void Adicionar(ContaUsuario contaUsuario);
        void Alterar(ContaUsuario contaUsuario);

        Task<ContaUsuario> ObterPorId(long id);
        Task<System.Collections.Generic.IEnumerable<ContaUsuario>> ObterTodos();
    }
}
