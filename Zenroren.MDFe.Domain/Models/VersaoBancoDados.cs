/*
 * Database version number kept as an entity, created through Factory and changed with
 * AlterarVersao. Neither path validates; Validate flags only a version of 0, so callers run it
 * after setting the value.
 */
using Flunt.Notifications;
using Flunt.Validations;
using Zenroren.MDFe.Domain.DataObjects;
using Zenroren.MDFe.Domain.Interfaces;

namespace Zenroren.MDFe.Domain.Models
{
    public class VersaoBancoDados : Entity, IValidatable, IAggregateRoot
    {
        public static class Factory
        {
            public static VersaoBancoDados Create(int versao)
            {
                return new VersaoBancoDados(versao);
            }
        }
        protected VersaoBancoDados() { }

        private VersaoBancoDados(int versao)
        {
            Versao = versao;
        }

        public int Versao { get; private set; }

        public void Validate()
        {
            if(Versao == 0)
            {
                AddNotification("Versao", "Versão BD não informada");
            }
        }

        /// <summary>
        /// Accepts any int, including 0, until Validate runs again.
        /// </summary>
        public void AlterarVersao(int versao)
        {
            Versao = versao;
        }
    }
}
