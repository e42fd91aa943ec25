using Zenroren.MDFe.Domain.DataObjects;
using Zenroren.MDFe.Domain.Interfaces;
using System.Collections.Generic;

namespace Zenroren.MDFe.Domain.Models
{
    /// <summary>
    /// Screen layout made of items whose Json is stored with parentheses in place of braces.
    /// </summary>
    public class ConfiguracaoTela : Entity, IAggregateRoot
    {
        protected ConfiguracaoTela() { }
        public string Descricao { get; private set; }
        public ICollection<ConfiguracaoTelaItem> Itens { get; set;}

        /// <summary>
        /// No banco o json viaja para o car sem chave pois no caso do banco mysql as chaves dão erro
        /// Isso de passar o json para o banco troca as chaves por parentes utilizando o caracter ()
        /// Sendo assim aqui faz o inverso troca caracter por as chaves para poder montar.
        /// Então o json final é passado .
        /// </summary>
        public void TrocarParentesPorChavesDosItens()
        {
            // Itens must be loaded. A null collection throws here.
            foreach (var item in this.Itens)
            {
                // Every '(' and ')' is replaced, including any inside string values. For example
                // "(readonly)true" becomes "{readonly}true".
                var jsonChaveTrocada = item.Json.Replace('(','{').Replace(')','}');
                item.Alterar(jsonChaveTrocada);
            }
        }
    }
}
