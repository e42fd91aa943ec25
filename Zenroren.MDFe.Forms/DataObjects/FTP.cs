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
            request.UsePassive = true;
            request.UseBinary = true;
            request.KeepAlive = true;
            FtpWebResponse response = (FtpWebResponse)request.GetResponse();
            Stream BaixarArquivo = response.GetResponseStream();
            byte[] LerCaracteres = new byte[2048];
            FileStream SalvarArquivo = new FileStream(Path.Combine(caminhoOndeSalvar, nomeArquivo), FileMode.Create);
            int len = BaixarArquivo.Read(LerCaracteres, 0, LerCaracteres.Length);

            while (len > 0)
            {
                SalvarArquivo.Write(LerCaracteres, 0, len);
                len = BaixarArquivo.Read(LerCaracteres, 0, LerCaracteres.Length);
            }

            SalvarArquivo.Close();
            BaixarArquivo.Close();
            response.Close();
        }
    }
}
