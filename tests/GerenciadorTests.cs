/*
 * Drives FrmMain and FrmLocal by calling their private handlers through reflection, against the
 * SQLite database that ContextApp opens and the folder where the file server stores what it
 * receives. Each test gets its own GUID key and temp folder. Xml writes files into that folder,
 * NovoLocal registers the folder, Abrir builds FrmMain and lets its startup work run through
 * Bombear, and Localizados reads the found-file rows back by path prefix. The constructor installs
 * the WinForms synchronization context before any form exists. Dispose then disposes the forms,
 * deactivates the folders registered under the temp folder, deletes it and restores the previous
 * context.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Eldevex.Gerenciador;
using Eldevex.Gerenciador.Datas;
using Eldevex.Gerenciador.Models;
using Xunit;
using static Zenroren.Tests.Telas;

namespace Zenroren.Tests
{
    /// <summary>
    /// The tray program through FrmMain's own code, on the SQLite file of the test output folder
    /// and the local HTTPS stand-in (stubs/start.sh) for the file API.
    /// </summary>
    [CollectionDefinition("Gerenciador", DisableParallelization = true)]
    public class GerenciadorCollection { }

    /// <summary>
    /// Belongs to the collection defined above, which has parallelization switched off. These tests
    /// share the database file, the process-wide https_proxy variable and the thread's
    /// synchronization context, so running them alongside other tests could mix their results.
    /// </summary>
    [Collection("Gerenciador")]
    public class GerenciadorTests : IDisposable
    {
        // File names are unique per test: a name transmitted once is skipped wherever it is found again.
        private readonly string chave = Guid.NewGuid().ToString("N");
        /// <summary>
        /// The temp folder of this test only; every path written, every prefix filter in
        /// Localizados and the cleanup in Dispose start from it.
        /// </summary>
        private readonly string pasta;
        /// <summary>
        /// Captured by the field initializer, which runs before the constructor replaces the
        /// context, so Dispose can put the original back.
        /// </summary>
        private readonly SynchronizationContext contextoAnterior = SynchronizationContext.Current;
        /// <summary>
        /// Every form a test opens is kept here, so Dispose releases it even when an assertion
        /// fails first.
        /// </summary>
        private readonly List<Form> forms = new List<Form>();
        /// <summary>
        /// Read once per process: the STUBS_UPLOAD_DIR variable wins, otherwise the path climbs
        /// four folders from the output folder to stubs/server/received.
        /// </summary>
        private static readonly string PastaRecebidos = Environment.GetEnvironmentVariable("STUBS_UPLOAD_DIR")
            ?? Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/server/received"));

        public GerenciadorTests()
        {
            pasta = Path.Combine(Path.GetTempPath(), "gerenciador-" + chave);
            Directory.CreateDirectory(pasta);
            // As under Application.Run: the awaits in FrmMain come back to this thread through the pump.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        public void Dispose()
        {
            // The forms go first, before the rows they show are changed and the folder is removed.
            forms.ForEach(f => f.Dispose());
            using (var cx = new ContextApp())
            {
                // Folders are deactivated, not deleted, and only the active ones whose path starts
                // with pasta; that prefix also covers the pasta + "-2" path saved by the FrmLocal
                // test. Found-file rows stay in the database, which is why every file name carries
                // chave.
                foreach (var local in cx.ArquivosLocais.Where(x => x.Ativo && x.Local.StartsWith(pasta)))
                    local.Desativar();
                cx.SaveChanges();
            }
            // Recursive, so subfolders such as sub and outra go too.
            Directory.Delete(pasta, true);
            SynchronizationContext.SetSynchronizationContext(contextoAnterior);
        }

        [Fact]
        public void Varredura_EnviaSoXmlComIdAoServidorERegistraTransmitido()
        {
            var nota = Xml($"nota-{chave}.xml", $"<nfeProc><infNFe Id=\"NFe{chave}\"/></nfeProc>");
            var cte = Xml(Path.Combine("sub", $"cte-{chave}.xml"), $"<cteProc><infCte Id=\"CTe{chave}\"/></cteProc>");
            // Two decoys: config.xml has no Id attribute, and leia.txt holds Id text but is not an
            // .xml file. Neither may be recorded.
            Xml("config.xml", "<config/>");
            Xml("leia.txt", "Id=\"NFe1\"");
            // Registered before Abrir, so the scan FrmMain starts on opening already sees the
            // folder.
            NovoLocal(pasta);

            var frm = Abrir();
            var arquivos = Localizados(pasta);

            // Sorted by path, pasta\nota-... comes before pasta\sub\cte-... because n precedes s,
            // which matches the order of the expected array.
            Assert.Equal(new[] { nota, cte }, arquivos.Select(x => x.NomeCaminho).OrderBy(x => x));
            Assert.All(arquivos, x => Assert.Equal(StatusArquivoLocalizado.Transmitido, x.Status));
            Assert.All(arquivos, x => Assert.NotNull(x.DataTransmissao));
            // Recebido finds the uploaded copy by its Id value; the full text, XML declaration
            // included, must match what was written.
            Assert.Equal(File.ReadAllText(nota), Recebido("NFe" + chave));
            Assert.Equal(File.ReadAllText(cte), Recebido("CTe" + chave));
            // Column 2 of the file grid holds the full path.
            Assert.Contains(nota, LinhasGrid(frm, "dgvArquivos", 2));
        }

        [Fact]
        public void Varredura_PulaArquivoJaTransmitidoComMesmoNome()
        {
            var nome = $"nota-{chave}.xml";
            Xml(nome, "<nfeProc Id=\"NFe1\"/>");
            NovoLocal(pasta);
            var frm = Abrir();

            var outraPasta = Path.Combine(pasta, "outra");
            Directory.CreateDirectory(outraPasta);
            // Same name, different content, in a subfolder of the registered folder, written after
            // the first file was already sent.
            File.WriteAllText(Path.Combine(outraPasta, nome), "<nfeProc Id=\"NFe2\"/>");
            // A new name beside it, so a pass that finds nothing does not pass for a skip.
            var nova = Xml(Path.Combine("outra", $"nova-{chave}.xml"), "<nfeProc Id=\"NFe3\"/>");
            frm.VerificarEFazerUpload();
            Bombear();

            // Only the first copy and the new file are recorded; the repeated name under outra
            // never gets a row.
            Assert.Equal(new[] { Path.Combine(pasta, nome), nova }, Localizados(pasta).Select(x => x.NomeCaminho).OrderBy(x => x));
        }

        [Fact]
        public void Varredura_EnvioQueFalhaFicaNaoTransmitidoEVaiNaProximaPassada()
        {
            NovoLocal(pasta);
            var frm = Abrir();
            // Written after opening, so only the explicit pass below can find it.
            Xml($"nota-{chave}.xml", $"<nfeProc Id=\"NFe{chave}\"/>");

            try
            {
                // Nothing listens on this port: the connection to the file API fails.
                Environment.SetEnvironmentVariable("https_proxy", "http://127.0.0.1:9");
                frm.VerificarEFazerUpload();
                Bombear();
            }
            finally
            {
                // Cleared in finally because the variable is process-wide and the second pass
                // below must reach the server directly.
                Environment.SetEnvironmentVariable("https_proxy", null);
            }
            // Single also proves that the failed upload left exactly one row.
            Assert.Equal(StatusArquivoLocalizado.NaoTransmitido, Localizados(pasta).Single().Status);

            frm.VerificarEFazerUpload();
            Bombear();

            // The record of the failed upload is the one marked sent: no second record of the file.
            Assert.Equal(StatusArquivoLocalizado.Transmitido, Localizados(pasta).Single().Status);
            Assert.Contains(chave, Recebido("NFe" + chave));
        }

        [Fact]
        public void Varredura_EnvioRespondidoComErroFicaNaoTransmitido()
        {
            NovoLocal(pasta);
            var frm = Abrir();
            Xml($"nota-{chave}.xml", $"<nfeProc Id=\"NFe{chave}\"/>");

            // A gateway between the program and the file API answers 502 Bad Gateway.
            var gateway = new TcpListener(IPAddress.Loopback, 0);
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint when
            // the proxy variable is set.
            gateway.Start();
            // Serves one connection only. It reads up to 4096 bytes of the request, answers 502
            // with an empty body and closes, so the upload gets an HTTP error answer rather than a
            // failed connection.
            Task.Run(() =>
            {
                using (var conexao = gateway.AcceptTcpClient())
                using (var fluxo = conexao.GetStream())
                {
                    fluxo.Read(new byte[4096], 0, 4096);
                    var resposta = Encoding.ASCII.GetBytes("HTTP/1.1 502 Bad Gateway\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                    fluxo.Write(resposta, 0, resposta.Length);
                }
            });
            try
            {
                Environment.SetEnvironmentVariable("https_proxy", "http://127.0.0.1:" + ((IPEndPoint)gateway.LocalEndpoint).Port);
                frm.VerificarEFazerUpload();
                Bombear();
            }
            finally
            {
                Environment.SetEnvironmentVariable("https_proxy", null);
                // Stopped in finally, so the port is released even when the upload pass throws.
                gateway.Stop();
            }

            // An error answer leaves the row NaoTransmitido, just as a failed connection does.
            Assert.Equal(StatusArquivoLocalizado.NaoTransmitido, Localizados(pasta).Single().Status);
        }

        [Fact]
        public void Excluir_LocalEArquivoSoDesativa()
        {
            Xml($"nota-{chave}.xml", "<nfeProc Id=\"NFe1\"/>");
            var local = NovoLocal(pasta);
            var frm = Abrir();
            var arquivo = Localizados(pasta).Single();

            // Deletes through the buttons of both grids, answering Yes to each prompt.
            Clicar(frm, "dgv", "col_btn_excluir", local.Id);
            Clicar(frm, "dgvArquivos", "col_btn_excluir2", arquivo.Id);

            using (var cx = new ContextApp())
            {
                // The rows survive with Ativo false: deleting only deactivates.
                Assert.False(cx.ArquivosLocais.Single(x => x.Id == local.Id).Ativo);
                Assert.False(cx.ArquivosLocalizados.Single(x => x.Id == arquivo.Id).Ativo);
            }
            // Column 1 of the folder grid holds the path.
            Assert.DoesNotContain(pasta, LinhasGrid(frm, "dgv", 1));
            Assert.DoesNotContain(arquivo.NomeCaminho, LinhasGrid(frm, "dgvArquivos", 2));
        }

        [Fact]
        public void FiltroDoMes_MostraOsArquivosLocalizadosNoMes()
        {
            // Worked case: in March, inicioMes is March 1 00:00, so the rows fall on March 31
            // 23:59, March 1 00:00 and the last day of February at 23:59. These sit at both edges
            // of the month.
            var inicioMes = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            // Rows are inserted directly with a chosen DataCadastro; no file exists for them on
            // disk.
            var ultimoDia = Registrar("ultimo-dia.xml", inicioMes.AddMonths(1).AddMinutes(-1));
            var primeiroDia = Registrar("primeiro-dia.xml", inicioMes);
            var mesAnterior = Registrar("mes-anterior.xml", inicioMes.AddMinutes(-1));

            var frm = Abrir();
            var linhas = LinhasGrid(frm, "dgvArquivos", 2);
            Assert.Contains(ultimoDia, linhas);
            Assert.Contains(primeiroDia, linhas);
            Assert.DoesNotContain(mesAnterior, linhas);

            // Steps the filter back one month, after which only the previous month's row shows.
            Chamar(frm, "BtnDtEsquerda_Click", null, EventArgs.Empty);
            linhas = LinhasGrid(frm, "dgvArquivos", 2);
            Assert.Contains(mesAnterior, linhas);
            Assert.DoesNotContain(ultimoDia, linhas);
            Assert.DoesNotContain(primeiroDia, linhas);
        }

        [Fact]
        public void FrmLocal_SalvaNovoLocalEAlteraExistente()
        {
            // Id 0 opens the form for a new folder.
            var frm = new FrmLocal(0);
            forms.Add(frm);
            Controle<TextBox>(frm, "txtLocal").Text = pasta;
            Chamar(frm, "BtnSalvar_Click", null, EventArgs.Empty);

            ArquivoLocal salvo;
            using (var cx = new ContextApp())
                salvo = cx.ArquivosLocais.Single(x => x.Local == pasta);
            Assert.True(salvo.Ativo);

            // Reopened with the saved Id, the form must load the stored path and save the edit
            // over the same row.
            frm = new FrmLocal(salvo.Id);
            forms.Add(frm);
            Assert.Equal(pasta, Controle<TextBox>(frm, "txtLocal").Text);
            Controle<TextBox>(frm, "txtLocal").Text = pasta + "-2";
            Chamar(frm, "BtnSalvar_Click", null, EventArgs.Empty);

            using (var cx = new ContextApp())
            {
                Assert.Equal(pasta + "-2", cx.ArquivosLocais.Single(x => x.Id == salvo.Id).Local);
                // No row with the old path remains, so the second save updated the row rather than
                // inserting one.
                Assert.False(cx.ArquivosLocais.Any(x => x.Local == pasta));
            }
        }

        private string Xml(string nome, string conteudo)
        {
            var caminho = Path.Combine(pasta, nome);
            // Creates any subfolder given in the name, such as sub or outra.
            Directory.CreateDirectory(Path.GetDirectoryName(caminho));
            // Every file starts with an XML declaration, so the comparisons against Recebido
            // include it.
            File.WriteAllText(caminho, "<?xml version=\"1.0\"?>" + conteudo);
            return caminho;
        }

        private static ArquivoLocal NovoLocal(string caminho)
        {
            using (var cx = new ContextApp())
            {
                var local = new ArquivoLocal(caminho);
                cx.ArquivosLocais.Add(local);
                // The Id of the returned entity, read after SaveChanges, is what Clicar looks for
                // in the grid.
                cx.SaveChanges();
                return local;
            }
        }

        private string Registrar(string nome, DateTime dataCadastro)
        {
            using (var cx = new ContextApp())
            {
                var arquivo = new ArquivoLocalizado(Path.Combine(pasta, nome)) { DataCadastro = dataCadastro };
                cx.ArquivosLocalizados.Add(arquivo);
                cx.SaveChanges();
                // NomeCaminho is the value the file grid shows in column 2.
                return arquivo.NomeCaminho;
            }
        }

        /// <summary>
        /// A new context on each call reads the rows as they are now, inactive ones included, for
        /// the folder and all its subfolders.
        /// </summary>
        private List<ArquivoLocalizado> Localizados(string prefixo)
        {
            using (var cx = new ContextApp())
                return cx.ArquivosLocalizados.Where(x => x.NomeCaminho.StartsWith(prefixo)).ToList();
        }

        private FrmMain Abrir()
        {
            var frm = new FrmMain();
            forms.Add(frm);
            // Lets the work started by the constructor, including the first scan and upload,
            // finish before the test looks.
            Bombear();
            return frm;
        }

        /// <summary>Clicks a grid's button cell on the row of the given id, answering Yes to the confirmation.</summary>
        private static void Clicar(FrmMain frm, string grade, string coluna, int id)
        {
            var dgv = Controle<DataGridView>(frm, grade);
            // The first cell holds the row id; Single throws when no row or more than one row
            // matches.
            var linha = dgv.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == id.ToString());
            var celula = linha.Cells[coluna];
            // The current cell is moved to the target row first, so the grid's selection agrees
            // with the row in the event args.
            dgv.CurrentCell = linha.Cells[1];

            // The timer ticks on this thread every 100 ms while the handler's confirmation dialog
            // runs its modal loop, answering Yes on every modal form other than FrmMain. Disposing
            // it at the end of the using stops it.
            using (var confirmar = new System.Windows.Forms.Timer { Interval = 100 })
            {
                confirmar.Tick += (s, e) =>
                {
                    // ToList copies the open forms first, since closing a dialog changes the
                    // collection.
                    foreach (var caixa in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !(f is FrmMain)).ToList())
                        caixa.DialogResult = DialogResult.Yes;
                };
                confirmar.Start();
                Chamar(frm, grade == "dgv" ? "Dgv_CellClick" : "DgvArquivos_CellClick", dgv, new DataGridViewCellEventArgs(celula.ColumnIndex, linha.Index));
                Bombear();
            }
        }

        private static List<string> LinhasGrid(FrmMain frm, string grade, int coluna)
        {
            // Empty cells give null instead of throwing.
            return Controle<DataGridView>(frm, grade).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[coluna].Value?.ToString()).ToList();
        }

        /// <summary>The file the file API stand-in received whose content holds chave.</summary>
        private static string Recebido(string chave)
        {
            // The folder holds uploads from every test and from earlier runs, so the key must be
            // unique; First throws when no file contains it.
            return Directory.GetFiles(PastaRecebidos).Select(File.ReadAllText).First(x => x.Contains(chave));
        }

        private static void Chamar(object obj, string metodo, params object[] args)
        {
            // Only non-public instance methods are searched: a public handler would give null, and
            // an overloaded name throws AmbiguousMatchException.
            obj.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(obj, args);
        }
    }
}
