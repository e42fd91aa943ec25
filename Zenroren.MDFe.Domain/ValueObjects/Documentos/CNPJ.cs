/*
 * Wraps a trimmed CNPJ number and checks it with CNPJValidacao when the value object is built.
 * Failures become a notification keyed "Numero". Formatting depends only on the number being
 * non-empty, not on validity.
 */
using Flunt.Notifications;
using Flunt.Validations;
using Zenroren.MDFe.Domain.Formatacoes.Documentos;
using Zenroren.MDFe.Domain.Validacoes.Documentos;
using System;

namespace Zenroren.MDFe.Domain.ValueObjects.Documentos
{
    public class CNPJ : Notifiable, IValidatable
    {
        #region "Construtores"
        /// <summary>
        /// Leaves Numero null and runs no validation, so NumeroFormatado returns "" for such an
        /// instance.
        /// </summary>
        protected CNPJ()
        {

        }

        public CNPJ(string numero)
        {
            this.Numero = (numero ?? "").Trim();
            Validate();
        }
        #endregion

        #region "Propriedades"
        public string Numero { get; private set; }

        public string NumeroFormatado
        {
            get
            {
                return FormatarNumero();
            }
        }
        #endregion

        #region "Métodos públicos"
        public void Validate()
        {
            if (!CNPJValidacao.Validar(Numero))
            {
                AddNotification("Numero", "CNPJ inválido");
            }
        }
        #endregion

        #region "Métodos privados"
        private string FormatarNumero()
        {
            // Any non-empty number is formatted, valid or not; an empty number yields an empty
            // string.
            if (!String.IsNullOrEmpty(Numero))
            {
                return CnpjCpfFormatacao.Formatar(Numero);
            }

            return "";
        }
        #endregion
    }
}
