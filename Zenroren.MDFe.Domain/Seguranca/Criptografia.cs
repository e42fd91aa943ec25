using System;
using System.Security.Cryptography;
using System.Text;

namespace Zenroren.MDFe.Domain.Seguranca
{
    /// <summary>
    /// Reversible encryption of the passwords the suite stores (e-mail and certificate): AES with
    /// a key of the application, the result in Base64. A password of up to 31 bytes gives at most
    /// 44 characters, so it fits the 50-character column.
    /// </summary>
    public static class Criptografia
    {
        private static readonly byte[] Chave = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("Zenroren.MDFe.Senhas"));
        private static readonly byte[] Vetor = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("Zenroren.MDFe.Vetor"));

        public static string Criptografar(string texto)
        {
            using (var aes = Aes.Create())
            using (var encryptor = aes.CreateEncryptor(Chave, Vetor))
            {
                byte[] dados = Encoding.UTF8.GetBytes(texto);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(dados, 0, dados.Length));
            }
        }

        public static string Descriptografar(string textoCriptografado)
        {
            using (var aes = Aes.Create())
            using (var decryptor = aes.CreateDecryptor(Chave, Vetor))
            {
                byte[] dados = Convert.FromBase64String(textoCriptografado);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(dados, 0, dados.Length));
            }
        }
    }
}
