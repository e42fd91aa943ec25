using System.Text.RegularExpressions;

namespace Zenroren.MDFe.Domain.Validacoes.Contatos
{
    public class EmailValidacao
    {
        /// <summary>
        /// One address: a local part, one @ and a domain with at least one dot, no spaces.
        /// </summary>
        public static bool Validar(string email)
        {
            return !string.IsNullOrEmpty(email)
                && Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s.]+$");
        }
    }
}
