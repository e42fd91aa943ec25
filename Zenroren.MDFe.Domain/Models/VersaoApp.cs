using Flunt.Notifications;
using Flunt.Validations;
using Zenroren.MDFe.Domain.DataObjects;

namespace Zenroren.MDFe.Domain.Models
{
    /// <summary>
    /// Application version stored as a single number in the database.
    /// </summary>
    public class VersaoApp : Entity, IValidatable
    {
        protected VersaoApp() { }
        /// <summary>
        /// Retorna a versão no formato do BD
        /// </summary>
        public long Versao { get; private set; }

        public void Validate()
        {
            // Zero is treated as not informed.
            if (Versao == 0)
            {
                AddNotification("Versao", "Versão do App não informada");
            }
        }

        /// <summary>
        /// Retorna a versão de número inteiro em formato string 
        /// Exemplo: 202005040500  -->  2020.05.04.0500
        /// </summary>
        /// <returns>2020.05.04.0500</returns>
        public string ObterVersaoFormatada()
        {
            // Example: 202005040500 gives 2020.05.04.0500; numbers with fewer digits are
            // zero-padded on the left.
            return Versao.ToString("0000\\.00\\.00\\.0000");
        }
    }
}
