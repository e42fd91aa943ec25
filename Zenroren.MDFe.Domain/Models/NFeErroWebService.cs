/*
 * Entity holding a description and a group string; Grupo has a private setter and no constructor
 * assigns it.
 */
using Zenroren.MDFe.Domain.DataObjects;
using Zenroren.MDFe.Domain.Interfaces;

namespace Zenroren.MDFe.Domain.Models
{
    public class NFeErroWebService : Entity, IAggregateRoot
    {
        protected NFeErroWebService() { }
        public string Descricao { get; set; }
        public string Grupo { get; private set; }
    }
}
