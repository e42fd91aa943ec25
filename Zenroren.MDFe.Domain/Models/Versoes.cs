/*
 * Entity holding a Script string with a private setter and no constructor arguments.
 */
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.DataObjects;

namespace Zenroren.MDFe.Domain.Models
{
    public class Versoes : Entity, IAggregateRoot
    {
        protected Versoes() { }

        public string Script { get; private set; }
    }
}
