using System.Diagnostics;

namespace Zenroren.MDFe.Forms.ApplicationsObjects
{
    public class ArquivoVisualizar
    {
        /// <summary>
        /// Quoting keeps a path with spaces as a single argument to xdg-open.
        /// </summary>
        public static void Visualizar(string caminho)
        {
            // Mono's shell execute runs the file itself; there the desktop's opener opens it.
            if (System.Environment.OSVersion.Platform == System.PlatformID.Unix)
            {
                Process.Start("xdg-open", "\"" + caminho + "\"");
                return;
            }

            Process.Start(new ProcessStartInfo
            {
                FileName = caminho
            });
        }
    }
}
