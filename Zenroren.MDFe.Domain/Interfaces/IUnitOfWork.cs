/*
 * Declares a single asynchronous Commit that yields a bool to the caller.
 */
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Interfaces
{
    public interface IUnitOfWork
    {
        Task<bool> Commit();
    }
}
