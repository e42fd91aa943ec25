/*
 * Holds a CPF or CNPJ as bare digits and validates it on construction with the CPF or CNPJ
 * validator, chosen by the digit count. It also gives the masked form and the person type. An
 * invalid number is still stored, with a notification attached.
 */
using Flunt.Notifications;
using Flunt.Validations;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Formatacoes.Documentos;
using Zenroren.MDFe.Domain.Validacoes.Documentos;
using System.Linq;

namespace Zenroren.MDFe.Domain.ValueObjects.Documentos
{
    /// <summary>
    /// A CPF or a CNPJ, told apart by its number of digits (11 or 14).
    /// </summary>
    public class Documento : Notifiable, IValidatable
    {
        #region "Construtores"
        protected Documento()
        {

        }

        /// <summary>
        /// Accepts the number with or without its mask; only the digits are kept.
        /// </summary>
        public Documento(string numero)
        {
            this.Numero = new string((numero ?? "").Where(char.IsDigit).ToArray());
            Validate();
        }
        #endregion

        #region "Propriedades"
        public string Numero { get; private set; }

        public string NumeroFormatado
        {
            get
            {
                return string.IsNullOrEmpty(Numero) ? "" : CnpjCpfFormatacao.Formatar(Numero);
            }
        }

        public ETipoPessoa TipoPessoa
        {
            get
            {
                // Any length other than the CPF's, including empty or invalid numbers, counts as
                // Juridica.
                return Numero?.Length == CPFValidacao.QuantidadeDigitos ? ETipoPessoa.Fisica : ETipoPessoa.Juridica;
            }
        }
        #endregion

        #region "Métodos públicos"
        public void Validate()
        {
            // A length that is neither the CPF's nor 14 fails without calling a validator. For
            // example, "123.456.789-09" keeps 11 digits and goes to CPFValidacao.
            bool valido = Numero.Length == CPFValidacao.QuantidadeDigitos ? CPFValidacao.Validar(Numero)
                        : Numero.Length == CNPJValidacao.QuantidadeDigitos && CNPJValidacao.Validar(Numero);

            if (!valido)
            {
                AddNotification("Documento", "CPF/CNPJ inválido");
            }
        }
        #endregion
    }
}
