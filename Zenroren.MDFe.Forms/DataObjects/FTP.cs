/*
 * Downloads one file from a fixed FTP folder into a local directory and keeps its name.
 */
using System.IO;
using System.Net;

namespace Zenroren.MDFe.Forms.DataObjects
{
    public class FTP
    {
        public static void Baixar(string nomeArquivo, string caminhoOndeSalvar)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://ftp.hosting.example/updates.example/web/Instalacoes/" + nomeArquivo);
            request.Method = WebRequestMethods.Ftp.DownloadFile;
            request.Credentials = new NetworkCredential("FTP_USER", "FTP_PASSWORD");
            // Passive binary mode means the server opens the data port and the bytes are copied
            // unchanged.
            request.UsePassive = true;
            request.UseBinary = true;
            request.KeepAlive = true;
            FtpWebResponse response = (FtpWebResponse)request.GetResponse();
            Stream streamResposta = response.GetResponseStream();
            byte[] buffer = new byte[2048];
            // FileMode.Create overwrites an existing file of the same name.
            FileStream arquivoDestino = new FileStream(Path.Combine(caminhoOndeSalvar, nomeArquivo), FileMode.Create);
            int len = streamResposta.Read(buffer, 0, buffer.Length);

            // Copies in 2048-byte chunks until Read returns 0 at the end of the stream. Each write
            // uses len because the last read may fill less than the whole buffer.
            while (len > 0)
            {
                arquivoDestino.Write(buffer, 0, len);
                len = streamResposta.Read(buffer, 0, buffer.Length);
            }

            arquivoDestino.Close();
            streamResposta.Close();
            response.Close();
        }
    }
}
