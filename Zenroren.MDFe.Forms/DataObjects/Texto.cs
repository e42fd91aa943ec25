/*
 * Strips formatting characters, so "12.345.678/0001-90" becomes "12345678000190". Null or empty
 * input gives "".
 */
namespace Zenroren.MDFe.Forms.DataObjects
{
    public class Texto
    {
        public static string RemoveMascaras(string texto)
        {
            if (string.IsNullOrEmpty(texto))
                return "";

            return texto.Replace("(", "").Replace(")", "").Replace("/", "").Replace("-", "").
                Replace(";", "").Replace(".", "").Replace(",", "").Replace(" ", "");
        }
    }
}
