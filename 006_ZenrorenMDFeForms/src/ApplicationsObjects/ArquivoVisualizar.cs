using System.Diagnostics;

namespace Zenroren.MDFe.Forms.ApplicationsObjects
{
    public class ArquivoVisualizar
    {
        public static void Visualizar(string caminho)
        {
            Process.Start(new ProcessStartInfo
            {
                FileName = caminho
            });
        }
    }
}
