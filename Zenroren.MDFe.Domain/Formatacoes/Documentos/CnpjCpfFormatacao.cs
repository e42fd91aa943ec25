/*
 * Formats a trimmed digit string as CPF when it has 11 digits or as CNPJ when it has 14; an empty
 * string or any other length gives an empty string.
 */
using System;

namespace Zenroren.MDFe.Domain.Formatacoes.Documentos
{
    public class CnpjCpfFormatacao
    {
        public static string Formatar(string cpfCnpj)
        {
            cpfCnpj = cpfCnpj.Trim();

            if (string.IsNullOrEmpty(cpfCnpj))
            {
                return "";
            }

            switch (cpfCnpj.Length)
            {
                case 11:
                    // The format pads back to 11 digits, so 01234567890 becomes 012.345.678-90.
                    return string.Format(@"{0:000\.000\.000\-00}", Convert.ToInt64(cpfCnpj));
                case 14:
                    return string.Format(@"{0:00\.000\.000\/0000\-00}", Convert.ToInt64(cpfCnpj));
                default:
                    return "";
            }
        }
    }
}
