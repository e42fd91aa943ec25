/*
 * Base class for domain entities. A new instance starts with Id 0, the current local time as
 * DataCadastro, and Ativo true. Desativar only clears Ativo, and notifications come from Flunt's
 * Notifiable.
 */
using Flunt.Notifications;
using System;

namespace Zenroren.MDFe.Domain.DataObjects
{
    public abstract class Entity : Notifiable
    {
        public Entity()
        {
            Id = 0;
            DataCadastro = DateTime.Now;
            Ativo = true;
        }

        public int Id { get; set; }
        public DateTime DataCadastro { get; set; }
        public DateTime? DataAlteracao { get; set; }
        public bool Ativo { get; set; }

        public override string ToString()
        {
            return $"{GetType().Name} [Id={Id}]";
        }

        public virtual void Desativar()
        {
            Ativo = false;
        }
    }
}
