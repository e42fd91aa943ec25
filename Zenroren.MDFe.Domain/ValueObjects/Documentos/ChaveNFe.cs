/*
 * Wraps an access key. The constructor trims it and runs Validate, which records a notification
 * when the key is not 44 digits or its last digit does not match the modulo 11 of the first 43.
 * The properties cut fixed fields out of the key through Parte. DigitoVerificador is also used by
 * CNPJValidacao for its two check digits.
 */
using Flunt.Notifications;
using Flunt.Validations;
using Zenroren.MDFe.Domain.Enums;
using System.Linq;

namespace Zenroren.MDFe.Domain.ValueObjects.Documentos
{
    /// <summary>
    /// The 44-digit access key of an NF-e or CT-e: UF (2), year and month of issue (4), issuer's
    /// CNPJ (14), model (2), series (3), number (9), emission type (1), code (8), check digit (1).
    /// </summary>
    public class ChaveNFe : Notifiable, IValidatable
    {
        #region "Construtores"
        protected ChaveNFe()
        {

        }

        public ChaveNFe(string chave)
        {
            this.Chave = (chave ?? "").Trim();
            Validate();
        }
        #endregion

        #region "Propriedades"
        public string Chave { get; private set; }

        /// <summary>
        /// On a key too short for the field, Parte gives "0", so this and the other int.Parse casts
        /// get 0 rather than an out-of-range exception.
        /// </summary>
        public EEstado UF => (EEstado)int.Parse(Parte(0, 2));
        public string MesAnoEmissao => Parte(2, 4);
        /// <summary>
        /// Digits 6 to 19 hold the issuer's CNPJ; the Documento built from them validates itself on
        /// construction.
        /// </summary>
        public Documento Documento => new Documento(Parte(6, 14));
        public EModeloDocumento Modelo => (EModeloDocumento)int.Parse(Parte(20, 2));
        public string Serie => Parte(22, 3);
        public string Numero => Parte(25, 9);
        public ETipoOperacaoNfe TipoOperacaoNfe => (ETipoOperacaoNfe)int.Parse(Parte(34, 1));
        #endregion

        #region "Métodos públicos"
        public void Validate()
        {
            if (Chave.Length != 44 || !Chave.All(char.IsDigit) || Chave[43] - '0' != DigitoVerificador(Chave.Substring(0, 43)))
            {
                AddNotification("Chave", "Chave de acesso inválida");
            }
        }

        public override string ToString()
        {
            return Chave;
        }
        #endregion

        #region "Métodos privados"
        private string Parte(int inicio, int tamanho)
        {
            return Chave.Length >= inicio + tamanho ? Chave.Substring(inicio, tamanho) : "0";
        }

        /// <summary>
        /// Modulo 11 with weights 2 to 9 from the right; a remainder of 0 or 1 gives 0.
        /// </summary>
        internal static int DigitoVerificador(string corpo)
        {
            int soma = 0, peso = 2;
            for (int i = corpo.Length - 1; i >= 0; i--)
            {
                soma += (corpo[i] - '0') * peso;
                // The weights run 2, 3, …, 9, then start again at 2 from the tenth digit from the
                // right.
                peso = peso == 9 ? 2 : peso + 1;
            }

            int resto = soma % 11;
            // Example: a sum of 100 leaves a remainder of 1, so the digit is 0; a sum of 101
            // leaves 2, so the digit is 9.
            return resto < 2 ? 0 : 11 - resto;
        }
        #endregion
    }
}
