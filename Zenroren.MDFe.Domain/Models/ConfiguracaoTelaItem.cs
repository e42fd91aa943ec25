using Zenroren.MDFe.Domain.DataObjects;

namespace Zenroren.MDFe.Domain.Models
{
    /// <summary>
    /// Essa classe tem como objetivo criar uma arvore de dados para um
    /// headergrid, essa arvore é composta por varios itens e cada item possui
    /// uma ou mais linhas, e cada linha possui uma ou mais colunas, como se fosse um form no css,
    /// na hora da composição desse item ele é montado transformando esses dados em um json e criando
    /// um registro na tabela de banco: ConfiguracaoTelaItem, passando para o banco esse item no campo json
    /// esse campo passar a virar um json como essa estrutura
    /// 
    /// 
    /// estutura
    /// 
    /// //item que vira registro no banco
    ///  "Itens": [
    ///    {
    ///      "Linhas": [
    ///        {
    ///          "Colunas": [
    ///            {
    ///              "ClassInputText": "col-xs-3 col-sm-3 col-md-3 col-lg-3 col-xl-3",
    ///              "InputMask": "",
    ///              "LabelText": "Nfe Situação",
    ///              "LabelStyle": "width: 100%;",
    ///              "InputText": "(valueField)Nfe.SituacaoDescricao-(readonly)true",
    ///              "InputStyle": "width: 100%;",
    ///              "IsReadOnly": true,
    ///              "IsDateTimePicker": false,
    ///              "IsNumeric": false,
    ///              "IsMonetary": false,
    ///              "IsHidden": false
    ///            }
    ///          ]
    ///        }
    ///      ]
    ///    }
    ///  ]
    /// </summary>
    public class ConfiguracaoTelaItem : Entity
    {
        /// <summary>
        /// One stored node of the layout tree. Json holds the serialized rows and columns.
        /// </summary>
        protected ConfiguracaoTelaItem() { }
        public int ConfiguracaoTelaId { get; private set; }
        public string Descricao { get; private set; }
        public string Json { get; private set; }
        public ConfiguracaoTela ConfiguracaoTela { get; private set; }

        /// <summary>
        /// Replaces the Json without any validation.
        /// </summary>
        public void Alterar(string json)
        {
            Json = json;
        }
    }
}
