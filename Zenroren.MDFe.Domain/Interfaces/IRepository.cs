/*
 * Base for every repository here: T must be an IAggregateRoot, and each repository exposes an
 * IUnitOfWork.
 */
using Zenroren.MDFe.Domain.Models;
using System;

namespace Zenroren.MDFe.Domain.Interfaces
{
    public interface IRepository<T> : IDisposable where T : IAggregateRoot
    {
        IUnitOfWork UnitOfWork { get; }
    }
}
