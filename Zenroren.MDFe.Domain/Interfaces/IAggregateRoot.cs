namespace Zenroren.MDFe.Domain.Interfaces
{
    /// <summary>
    /// Marks the entities that are aggregate roots, the only ones that get a repository.
    /// </summary>
    public interface IAggregateRoot
    {
    }
}
