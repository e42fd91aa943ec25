using System.Linq;
using Zenroren.MDFe.Domain.ValueObjects.Documentos;

namespace Zenroren.MDFe.Domain.Validacoes.Documentos
{
    public class CNPJValidacao
    {
        public static bool Validar(string cnpj)
        {
            // Dots, slashes and dashes are removed first; shorter input is left-padded with zeros.
            cnpj = (cnpj ?? "").Replace(".", "").Replace("/", "").Replace("-", "");

            if (cnpj.Length > 14 || !cnpj.All(char.IsDigit))
                return false;

            cnpj = cnpj.PadLeft(14, '0');

            // One repeated digit is rejected, even though its check digits compute correctly.
            if (cnpj.All(c => c == cnpj[0]))
                return false;

            // The CNPJ's check digits follow the same modulo 11 as the access key's.
            return cnpj[12] - '0' == ChaveNFe.DigitoVerificador(cnpj.Substring(0, 12))
                && cnpj[13] - '0' == ChaveNFe.DigitoVerificador(cnpj.Substring(0, 13));
        }

        public static int QuantidadeDigitos
        {
            get { return 14; }
        }
    }
}
