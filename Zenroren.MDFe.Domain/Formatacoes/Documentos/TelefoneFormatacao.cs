/*
 * Formats a trimmed digit string as a phone number: 10 digits as 00 0000 0000 and 11 digits as 00
 * 00000 0000. An empty string or any other length returns an empty string.
 */
using System;

namespace Zenroren.MDFe.Domain.Formatacoes.Documentos
{
    public class TelefoneFormatacao
    {
        public static string Formatar(string telefone)
        {
            telefone = telefone.Trim();

            if (string.IsNullOrEmpty(telefone))
            {
                return "";
            }

            switch (telefone.Length)
            {
                case 10:
                    return string.Format(@"{0:00\ 0000\ 0000}", Convert.ToInt64(telefone));
                case 11:
                    return string.Format(@"{0:00\ 00000\ 0000}", Convert.ToInt64(telefone));
                default:
                    return "";
            }
        }
    }
}
