using System.Linq;

namespace Zenroren.MDFe.Domain.Validacoes.Documentos
{
    public class CNPJValidacao
    {
        public static bool Validar(string cnpj)
        {
            int[] multiplicador1 = new int[12] { 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
            int[] multiplicador2 = new int[13] { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };

            // Dots, slashes and dashes are removed first; shorter input is left-padded with zeros.
            cnpj = (cnpj ?? "").Replace(".", "").Replace("/", "").Replace("-", "");

            if (cnpj.Length > 14 || !cnpj.All(char.IsDigit))
                return false;

            cnpj = cnpj.PadLeft(14, '0');

            // One repeated digit is rejected, even though its check digits compute correctly.
            if (cnpj.All(c => c == cnpj[0]))
                return false;

            int[] numeros = cnpj.Select(c => c - '0').ToArray();

            return numeros[12] == DigitoVerificador(numeros, multiplicador1)
                && numeros[13] == DigitoVerificador(numeros, multiplicador2);
        }

        /// <summary>
        /// 11 minus the remainder of the weighted sum, or 0 when the remainder is 0 or 1.
        /// </summary>
        private static int DigitoVerificador(int[] numeros, int[] multiplicador)
        {
            int soma = 0;
            for (int i = 0; i < multiplicador.Length; i++)
                soma += multiplicador[i] * numeros[i];

            int resto = soma % 11;
            return resto < 2 ? 0 : 11 - resto;
        }

        public static int QuantidadeDigitos
        {
            get { return 14; }
        }
    }
}
