/*
 * Checks a CPF number with the two mod-11 check digits. Dots and hyphens are stripped and short
 * input is zero-padded to 11 digits. Input longer than 11, with all digits equal, equal to one
 * specific rejected number, or containing any other character fails.
 */
using System;

namespace Zenroren.MDFe.Domain.Validacoes.Documentos
{
    public class CPFValidacao
    {
        public static bool Validar(string cpf)
        {
            int[] multiplicador1 = new int[9] { 10, 9, 8, 7, 6, 5, 4, 3, 2 };
            int[] multiplicador2 = new int[10] { 11, 10, 9, 8, 7, 6, 5, 4, 3, 2 };


            // A null cpf throws here; only '.' and '-' are removed, so spaces or slashes later
            // fail the digit check.
            cpf = cpf.Replace(".", "").Replace("-", "");

            if (cpf.Length > 11)
                return false;

            // Left-pads with zeros, for example "123" becomes "00000000123".
            while (cpf.Length != 11)
                cpf = '0' + cpf;

            bool igual = true;
            // Stops at the first digit that differs from the first one; input such as
            // "11111111111" stays equal and is rejected.
            for (int i = 1; i < 11 && igual; i++)
                if (cpf[i] != cpf[0])
                    igual = false;

            if (igual || cpf == "12345678909")
                return false;

            int[] numeros = new int[11];

            // Any character other than a digit makes the number invalid.
            for (int i = 0; i < 11; i++)
                if (!int.TryParse(cpf[i].ToString(), out numeros[i]))
                    return false;

            int soma1 = 0;
            for (int i = 0; i < 9; i++)
                soma1 += multiplicador1[i] * numeros[i];

            // Worked example "11144477735": the weighted sum of the first nine digits is 162, and
            // 162 % 11 = 8, so the tenth digit must be 11 - 8 = 3.
            int resto1 = soma1 % 11;

            // A remainder of 0 or 1 would give 11 or 10, which is not a single digit, so the check
            // digit must be 0.
            if (resto1 == 1 || resto1 == 0)
            {
                if (numeros[9] != 0)
                    return false;
            }
            else
            if (numeros[9] != 11 - resto1)
                return false;

            int soma2 = 0;
            // The second pass also weighs the first check digit. For "11144477735" the sum is 204,
            // and 204 % 11 = 6, so the last digit must be 11 - 6 = 5.
            for (int i = 0; i < 10; i++)
                soma2 += multiplicador2[i] * numeros[i];

            int resto2 = soma2 % 11;

            if (resto2 == 1 || resto2 == 0)
            {
                if (numeros[10] != 0)
                    return false;
            }
            else
            if (numeros[10] != 11 - resto2)
                return false;

            return true;
        }

        /// <summary>
        /// The length that Validar pads to and accepts.
        /// </summary>
        public static int QuantidadeDigitos
        {
            get { return 11; }
        }
    }
}
