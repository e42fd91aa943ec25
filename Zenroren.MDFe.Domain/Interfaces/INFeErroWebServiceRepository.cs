/*
 * Declares a read-only repository for NFeErroWebService, with no write members: an asynchronous
 * lookup by long id and retrieval of all records.
 */
using Zenroren.MDFe.Domain.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Interfaces
{
    public interface INFeErroWebServiceRepository : IRepository<NFeErroWebService>
    {
        Task<NFeErroWebService> ObterPorId(long id);
        Task<IEnumerable<NFeErroWebService>> ObterTodos();
    }
}
