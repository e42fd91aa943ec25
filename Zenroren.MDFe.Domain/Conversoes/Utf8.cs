/*
 * Re-encodes a string by getting its bytes in the platform default encoding and decoding those
 * bytes as UTF-8.
 */
using System.Text;

namespace Zenroren.MDFe.Domain.Conversoes
{
    public static class Utf8
    {
        public static string ConverterToUTF8Net(string dados)
        {
            byte[] bytes = Encoding.Default.GetBytes(dados);
            return Encoding.UTF8.GetString(bytes);
        }
    }

}
