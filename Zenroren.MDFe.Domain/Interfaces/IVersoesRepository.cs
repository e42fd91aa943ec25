/*
 * Read-only access to Versoes with no write members: a lookup by long id, and ObterMaiorQueId,
 * which takes an int id and yields a sequence.
 */
using Zenroren.MDFe.Domain.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Interfaces
{
    public interface IVersoesRepository : IRepository<Versoes>
    {
        Task<Versoes> ObterPorId(long id);
        Task<IEnumerable<Versoes>> ObterMaiorQueId(int id);
    }
}
