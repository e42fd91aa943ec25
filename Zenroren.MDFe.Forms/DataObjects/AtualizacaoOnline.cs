/*
 * Checks for a newer installer and fetches it. The constructor puts a hidden WebBrowser on the
 * given form, loads the installs page and reads the installer file name out of its HTML. When the
 * version in that name is above the one the database service reports, it downloads the file by FTP
 * into an AtualizacaoVersao folder under the startup path. PrecisaExecutarExeParaAtualizar later
 * compares a file in a given folder with the stored version, and if the file is newer it starts it
 * and ends this process. Names are read by fixed positions.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zenroren.MDFe.Domain.Models;
using Zenroren.MDFe.Domain.Services;

namespace Zenroren.MDFe.Forms.DataObjects
{
    public class AtualizacaoOnline
    {
        private readonly IVersaoBancoDadosService _versaoBancoDadosService;
        /// <summary>
        /// Hidden browser that AbrirPagina and ObterVersao share, added to the form's controls in
        /// the constructor.
        /// </summary>
        protected WebBrowser webBrowser;

        public AtualizacaoOnline(Form form, IVersaoBancoDadosService versaoBancoDadosService)
        {
            _versaoBancoDadosService = versaoBancoDadosService;
            webBrowser = new WebBrowser();
            webBrowser.Visible = false;
            webBrowser.Name = "webBrowser";
            webBrowser.ScriptErrorsSuppressed = true;
            form.Controls.Add(webBrowser);

            // The page must load first because ObterVersao reads the browser's current document.
            AbrirPagina();
            // This method is async void, so the constructor returns at its first await, before the
            // comparison and the download run.
            VerificarEBaixarNovaAtualizacao();
        }

        #region Métodos
        public void AbrirPagina()
        {
            Application.DoEvents();
            webBrowser.Navigate("http://www.updates.example/Instalacoes.aspx");
            // Up to five seconds for the page, with the messages that load it still handled.
            var limite = DateTime.Now.AddSeconds(5);
            // After five seconds the loop gives up, and ObterVersao then reads whatever document
            // the browser holds, possibly none.
            while (webBrowser.ReadyState != WebBrowserReadyState.Complete && DateTime.Now < limite)
            {
                Application.DoEvents();
                Task.Delay(50).Wait();
            }

            Application.DoEvents();
            webBrowser.Refresh();
        }

        public async void VerificarEBaixarNovaAtualizacao()
        {
            Versao versaoDoSite = ObterVersao();
            VersaoApp versao = await _versaoBancoDadosService.ObterVersaoApp();

            // For example, a name ending in "0001.02.03.0004.exe" gives 102030004, and the file is
            // downloaded only if the stored version is lower.
            if (versaoDoSite.VersaoNumerica > versao.Versao)
                BaixarArquivo(versaoDoSite);
        }

        public Versao ObterVersao()
        {
            // With no document, the fallback name's digits parse to 0, so no download follows for
            // a non-negative stored version.
            if (webBrowser.DocumentStream == null)
                return new Versao("EldeVex-Atualizacao-0000.00.00.0000.exe");

            var stream = new StreamReader(webBrowser.DocumentStream, Encoding.GetEncoding("iso-8859-1"));
            var html = stream.ReadToEnd();

            int index = html.IndexOf("EldeVex-Atualizacao-");
            // 39 is the 20-character prefix, a 15-character version and ".exe", which is the
            // length of the fallback name above.
            int tamanho = 39;

            // A page without the prefix gives an empty name. Its version stays 0, so no download
            // follows.
            return new Versao(index == -1 ? "" : html.Substring(index, tamanho));
        }

        public void BaixarArquivo(Versao versao)
        {
            try
            {
                // The folder is deleted and recreated, so the downloaded installer is its only
                // file.
                var caminho = Path.Combine(Application.StartupPath, "AtualizacaoVersao");

                if (Directory.Exists(caminho))
                    Directory.Delete(caminho, true);

                Directory.CreateDirectory(caminho);

                FTP.Baixar(versao.NomeArquivo, caminho);
            }
            catch (Exception ex)
            {
                // Folder and download errors are shown to the user instead of being passed on.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The argument is a folder path, and the name of its first file gives the version. An
        /// empty folder gives a null name and version 0, so the method returns.
        /// </summary>
        public async void PrecisaExecutarExeParaAtualizar(string nomeArquivo)
        {
            if (!Directory.Exists(nomeArquivo))
                return;

            nomeArquivo = Directory.GetFiles(nomeArquivo).FirstOrDefault();
            var versaoArquivo = new Versao(Path.GetFileName(nomeArquivo));
            VersaoApp versao = await _versaoBancoDadosService.ObterVersaoApp();

            if (versaoArquivo.VersaoNumerica <= versao.Versao)
                return;

            MessageBox.Show("Foi localizado uma atualização(" + versaoArquivo.VersaoTexto + "), clique em Ok para Atualizar", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            AbrirProgramaNormal(nomeArquivo);
            // Ends this process right after starting the installer, once the user closes the
            // notice.
            Environment.Exit(0);
        }

        public void AbrirProgramaNormal(string nomePrograma)
        {
            AbrirPrograma(nomePrograma, ProcessWindowStyle.Normal);
        }

        private void AbrirPrograma(string nomePrograma, ProcessWindowStyle processWindowStyle)
        {
            if (File.Exists(nomePrograma))
            {
                using (Process proc = new Process())
                {
                    proc.StartInfo.WindowStyle = processWindowStyle;
                    // Without the shell, FileName must be an executable that can be run directly.
                    proc.StartInfo.UseShellExecute = false;
                    proc.StartInfo.CreateNoWindow = false;
                    proc.StartInfo.FileName = nomePrograma;
                    proc.Start();
                    // Disposing only releases this Process object, and the started program keeps
                    // running.
                    proc.Dispose();
                }
            }
        }
        #endregion

        /// <summary>
        /// Parses a version from an installer file name made of a 20-character prefix followed by a
        /// 15-character dotted number.
        /// </summary>
        public class Versao
        {
            public Versao(string nomeArquivo)
            {
                NomeArquivo = nomeArquivo;

                if (string.IsNullOrEmpty(NomeArquivo))
                    return;

                PreencherVersoes();
            }

            public string NomeArquivo { get; private set; }
            public long VersaoNumerica { get; private set; }
            public string VersaoTexto { get; private set; }

            private void PreencherVersoes()
            {
                // Takes characters 20 to 34, for example "0001.02.03.0004". The dots are removed
                // before parsing, which gives 102030004. A name shorter than 35 characters, or
                // with other characters in that range, throws.
                VersaoTexto = NomeArquivo.Substring(20, 15);

                VersaoNumerica = long.Parse(VersaoTexto.Replace(".", ""));
            }
        }
    }
}
