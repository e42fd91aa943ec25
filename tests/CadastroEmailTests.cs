/*
 * These tests drive the program's WinForms screens the way a user would and check the outcome in
 * the data.db rows, in the registry, in the config file and in the mails saved as .eml files. Each
 * test gets its own container, filled by Program.Iniciar. Each test also gets its own temp folder
 * and a WinForms synchronization context, which Dispose swaps back. The form helpers imported from
 * Telas find controls by name and pump the message loop until a condition or a set of dialog texts
 * is reached. The private helpers at the end build the fixtures the tests share: companies, NF-e
 * rows, DAS PDFs and the SMTP account.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using Unity;
using Zenroren.Contabil.Integracao.DataObjects;
using Xunit;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using Zenroren.MDFe.Domain.Seguranca;
using Zenroren.MDFe.Forms;
using static Zenroren.Tests.Telas;

namespace Zenroren.Tests
{
    /// <summary>
    /// Company register (A1 file, accounting link on the local Firebird server), general settings, tags and
    /// the XML and DAS e-mails, through the program's screens and services on a container filled by
    /// Program.Iniciar; the mails go to the SMTP stand-in (stubs/start.sh, localhost:2525), which saves them
    /// as .eml files.
    /// </summary>
    [Collection("Programa")]
    public class CadastroEmailTests : IDisposable
    {
        /// <summary>
        /// The per-user autostart key. Ticking "iniciar junto com Windows" has to write the
        /// executable path here, under the executable's file name.
        /// </summary>
        private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
        /// <summary>
        /// The STUBS_MAIL_DIR environment variable wins. Otherwise the folder is found from the
        /// output directory, four levels up and then into stubs/server/mail. Email() polls this
        /// folder for the saved messages.
        /// </summary>
        private static readonly string PastaEmails = Environment.GetEnvironmentVariable("STUBS_MAIL_DIR")
            ?? Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/server/mail"));
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the context that
        /// was current before the constructor replaced it. Dispose puts it back.
        /// </summary>
        private readonly SynchronizationContext contextoAnterior = SynchronizationContext.Current;
        /// <summary>
        /// The "N" format is 32 hex digits with no dashes. Because xUnit builds a new instance for
        /// each test, every test writes its certificates and PDFs to a folder no other test uses.
        /// </summary>
        private readonly string pasta = Path.Combine(Path.GetTempPath(), "cadastro-" + Guid.NewGuid().ToString("N"));

        public CadastroEmailTests()
        {
            // Awaits inside the form handlers capture this context, so their continuations are
            // posted back to the message loop that the Telas helpers pump. Without it, those
            // continuations could run on pool threads and touch controls from the wrong thread.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Directory.CreateDirectory(pasta);
            // A container of its own: the rows the tests change in SQL are read fresh.
            StartUnity.container = new UnityContainer();
            // This must come after the new container is assigned. Otherwise the registrations
            // would go into the previous test's container and stale services would be resolved.
            Program.Iniciar();
        }

        /// <summary>
        /// xUnit calls this after every test, whether the test passed or failed.
        /// </summary>
        public void Dispose()
        {
            // General settings back to the shipped row, so the other tests' FrmMain sends nothing.
            Dados.Sql("data.db", "DELETE FROM ConfiguracaoGeral WHERE Id <> 1");
            // INSERT OR REPLACE covers both cases: a test that deleted every row, and one that
            // only changed row 1. Automatic e-mail is restored to 0 with no recipients. 3072 is
            // SecurityProtocolType.Tls12's value and 10000 is the timeout in milliseconds.
            Dados.Sql("data.db", @"INSERT OR REPLACE INTO ConfiguracaoGeral (Id, DataCadastro, Ativo, CaminhoSalvarXml, CaminhoSchemas, CaminhoDownloadDAS, TimeOut,
                SecurityProtocolType, MenuLateralAberto, SempreVisualizarNaBarraTarefaz, EmailEnvioXmls, EmailEnvioAutomatico, SalvarTodosDfesBaixados,
                ForcarVisualizarZenrorenId) VALUES (1, datetime('now', 'localtime'), 1, 'xmls', 'schemas/400', '', 10000, 3072, 1, 0, '', 0, 0, 0)");
            // This restores the context captured before the test, so later tests in the collection
            // do not inherit this test's WinForms context.
            SynchronizationContext.SetSynchronizationContext(contextoAnterior);
        }

        /// <summary>
        /// The saved row is checked. Then the company is reopened through the service and saved
        /// again, to show that the edit updates the same row and keeps the certificate fields.
        /// </summary>
        [Fact]
        public async Task Empresa_NovaComCertificadoA1Arquivo_SalvaELidaDeVoltaNaEdicao()
        {
            // This builds a fresh self-signed PFX protected by "1234", so the screen is given a
            // certificate file that exists and can be opened.
            var pfx = Certificado();
            var certificado = new X509Certificate2(pfx, "1234");
            var cnpj = Dados.Cnpj();
            var frm = new FrmEmpresaCadastro(null);
            frm.Show();
            Controle<Control>(frm, "txtNome").Text = "Empresa Certificado";
            Controle<Control>(frm, "txtCpfCnpj").Text = cnpj;
            frm.FormatarCampoDocumento(Controle<Control>(frm, "txtCpfCnpj").Text);
            Controle<ComboBox>(frm, "cmbUf").SelectedItem = EEstado.SP;
            Controle<CheckBox>(frm, "ckbNfe").Checked = true;
            Controle<CheckBox>(frm, "ckbCte").Checked = true;
            Controle<RadioButton>(frm, "rdbA1Arquivo").Checked = true;
            Controle<CheckBox>(frm, "ckbSincronizarCTeAutomaticamente").Checked = true;
            Controle<Control>(frm, "txtCertificadoSenha").Text = "1234";
            Controle<Control>(frm, "txtCertificadoCaminho").Text = pfx;
            // The serial number and expiry are taken from the real certificate, so the saved
            // NumeroSerieCertificado can be compared with certificado.SerialNumber.
            Controle<Control>(frm, "txtCertificadoSerie").Text = certificado.SerialNumber;
            Controle<DateTimePicker>(frm, "dtpCertValidade").Value = certificado.NotAfter;
            Controle<Control>(frm, "txtEmail").Text = "fiscal@empresa.example";

            // A successful save closes the form. Waiting for IsDisposed therefore means the save
            // handler has finished.
            Rodar(() => Controle<Button>(frm, "btnSalvar").PerformClick(), _ => frm.IsDisposed);
            // The columns are joined with '|' so the whole row compares as one string. An A1 file
            // is stored as TipoCertificado 1, and the sync flag as 1.
            const string colunas = "SELECT Nome || '|' || TipoCertificado || '|' || CaminhoCertificado || '|' || NumeroSerieCertificado || '|' || SincronizarCTeAutomaticamente || '|' || EmailEnvioXmls FROM Empresa WHERE Documento = $p0";
            Assert.Equal($"Empresa Certificado|1|{pfx}|{certificado.SerialNumber}|1|fiscal@empresa.example", Dados.Sql("data.db", colunas, cnpj));

            // The edit screen is filled from the company as read back through the service, not
            // from the object that was saved.
            var edicao = new FrmEmpresaCadastro(await StartUnity.container.Resolve<IEmpresaService>().ObterPorDocumento(cnpj));
            edicao.Show();
            Assert.True(Controle<CheckBox>(edicao, "ckbSincronizarCTeAutomaticamente").Checked);
            Assert.True(Controle<RadioButton>(edicao, "rdbA1Arquivo").Checked);
            // The certificate password comes back as it was typed.
            Assert.Equal("1234", Controle<Control>(edicao, "txtCertificadoSenha").Text);
            Controle<Control>(edicao, "txtNome").Text = "Empresa Certificado Alterada";
            Rodar(() => Controle<Button>(edicao, "btnSalvar").PerformClick(), _ => edicao.IsDisposed);
            // The same query by Documento now returns the new name, and every other column is
            // unchanged, so the edit updated the row in place.
            Assert.Equal($"Empresa Certificado Alterada|1|{pfx}|{certificado.SerialNumber}|1|fiscal@empresa.example", Dados.Sql("data.db", colunas, cnpj));
        }

        [Fact]
        public void Empresa_IntegracaoContabil_ConectaCarregaLocalizaPorCodigoECnpjEVincula()
        {
            // ContabilTests provides the accounting database path and Executar. The finally block
            // disposes it even when an assert fails.
            var contabil = new ContabilTests();
            var banco = contabil.banco;
            var cnpjs = new[] { Dados.Cnpj(), Dados.Cnpj() };
            try
            {
                // i=0 inserts id 1 with code 101 and cnpjs[0]; i=1 inserts id 2 with code 202 and
                // cnpjs[1]. The searches below rely on these ids and codes.
                for (int i = 0; i < 2; i++)
                    contabil.Executar("INSERT INTO EMPRESA VALUES (@p0, @p1, @p2, NULL, @p3, 0)", i + 1, (i + 1) * 101, cnpjs[i], $"Contabil {i + 1}");
                // The screen is to point the program at the database when it saves, not the test.
                ConfigFile.Salvar(new Config());

                var frm = new FrmEmpresaCadastro(null);
                frm.Show();
                // As after a config file that did not load.
                ConfigFile.Config = null;
                Controle<Control>(frm, "txtNome").Text = "Empresa Integrada";
                Controle<Control>(frm, "txtCpfCnpj").Text = cnpjs[1];
                Controle<ComboBox>(frm, "cmbUf").SelectedItem = EEstado.PR;
                // On the integration tab the box is ticked, the database typed in, its companies loaded, and then searched with the icon.
                var integracao = Controle<TabPage>(frm, "tabPage2");
                ((TabControl)integracao.Parent).SelectedTab = integracao;
                Clique(Controle<CheckBox>(frm, "ckbIntegracaoContabil"));
                Controle<Control>(frm, "txtCaminhoContabilBd").Text = banco;
                // The connection to the typed path has to work before the companies can be loaded.
                Assert.True(frm.TestarSeConexaoComBDFirebirdFiscalEstaOk(false));

                Controle<Button>(frm, "btnCarregarEmpresas").PerformClick();
                var empresas = Controle<ComboBox>(frm, "cmbEmpresaContabil");
                // Both inserted companies appear in the combo.
                Assert.Equal(2, empresas.Items.Count);
                var pesquisa = Controle<PictureBox>(frm, "btnPesquisaEmpresaContabil");
                Assert.True(pesquisa.Visible);
                empresas.Text = "202";
                Clique(pesquisa);
                // Searching the code "202" selects the company with id 2.
                Assert.Equal(2, empresas.SelectedValue);
                empresas.Text = cnpjs[0];
                Clique(pesquisa);
                // Searching cnpjs[0] selects id 1. The value searched last is what gets saved.
                Assert.Equal(1, empresas.SelectedValue);

                Rodar(() => Controle<Button>(frm, "btnSalvar").PerformClick(), _ => frm.IsDisposed);
                // The company is saved with ContabilEmpresaId 1, the last selection, even though
                // its own document is cnpjs[1]. The integration flag is stored as 1.
                Assert.Equal("1|1", Dados.Sql("data.db", "SELECT ContabilEmpresaId || '|' || IntegracaoContabilAtiva FROM Empresa WHERE Documento = $p0", cnpjs[1]));
                // Config was set to null after the form opened, yet the save still wrote the
                // database path into the config file.
                Assert.Contains(banco, File.ReadAllText("Banco\\ConfigFile.json"));
            }
            finally
            {
                contabil.Dispose();
            }
        }

        /// <summary>
        /// Every ConfiguracaoGeral row is deleted, so this save is the first one and must insert.
        /// Dispose restores row 1 afterwards.
        /// </summary>
        [Fact]
        public void Configuracoes_PrimeiroSalvamentoGuardaCadaValorNoSeuCampo_IniciarComOSistema_EContaDeEmail()
        {
            Dados.Sql("data.db", "DELETE FROM ConfiguracaoGeral");
            var frm = new FrmConfiguracaoGeralCadastro();
            frm.Show();
            // This pumps pending messages so the screen's load work finishes before the test sets
            // the combos it fills.
            Bombear();
            Controle<Control>(frm, "txtCaminhoSalvarXml").Text = pasta;
            Controle<Control>(frm, "txtCaminhoSchemas").Text = Path.Combine(pasta, "schemas");
            var tempo = Controle<ComboBox>(frm, "cmbTimeOut");
            // The option "1 mi." is stored as 60000, as the assert below shows.
            tempo.SelectedIndex = tempo.FindStringExact("1 mi.");
            Controle<ComboBox>(frm, "cmbSeguranca").SelectedItem = SecurityProtocolType.Tls11;
            Controle<CheckBox>(frm, "ckbSempreVisualizarNaBarraTarefas").Checked = true;
            Controle<Control>(frm, "txtEmails").Text = "contador@escritorio.example";
            Controle<CheckBox>(frm, "ckbForcarVisualizarZenrorenId").Checked = true;

            // The test waits for the form to close and also for exactly one row to exist, so the
            // query below reads a finished insert.
            Rodar(() => Controle<Button>(frm, "btnSalvar").PerformClick(), _ => frm.IsDisposed && Convert.ToInt32(Dados.Sql("data.db", "SELECT count(*) FROM ConfiguracaoGeral")) == 1);
            // MenuLateralAberto is 1 even though the test never set it. Filling the e-mail list
            // leads to EmailEnvioAutomatico 1. The TLS option is stored as its enum's integer
            // value.
            Assert.Equal($"{pasta}|{Path.Combine(pasta, "schemas")}|60000|{(int)SecurityProtocolType.Tls11}|1|1|1|contador@escritorio.example|1",
                Dados.Sql("data.db", @"SELECT CaminhoSalvarXml || '|' || CaminhoSchemas || '|' || TimeOut || '|' || SecurityProtocolType || '|' || MenuLateralAberto || '|' ||
                    SempreVisualizarNaBarraTarefaz || '|' || EmailEnvioAutomatico || '|' || EmailEnvioXmls || '|' || ForcarVisualizarZenrorenId FROM ConfiguracaoGeral"));

            // The Run key every Windows has; Mono's registry starts without it.
            Registry.CurrentUser.CreateSubKey(RunKey).Dispose();
            // The autostart value is named after the executable's file name without its extension.
            var nome = Path.GetFileNameWithoutExtension(Application.ExecutablePath);
            var outra = new FrmConfiguracaoGeralCadastro();
            outra.Show();
            Bombear();
            // Ticking the box writes the registry value at once, without pressing Save.
            Controle<CheckBox>(outra, "ckbIniciarJuntoComWindows").Checked = true;
            using (var run = Registry.CurrentUser.OpenSubKey(RunKey))
                Assert.Equal(Application.ExecutablePath, run.GetValue(nome));
            Assert.True(outra.AbrirJuntoComWindows());

            // The e-mail account link opens FrmEmailConfiguracao, which saves EmailConfiguracao Id 1.
            var link = Controle<Label>(outra, "lblConfigEmail");
            // The third argument handles the form that the link opens: it fills in the account and
            // returns true. The wait ends once a dialog containing "Salvo com sucesso!" appears.
            Rodar(() => Clique(link),
                d => d.Contains("Salvo com sucesso!"), form => { PreencherEmail(form, "2525"); return true; });
            // The expected order is Email|Smtp|Porta|Ssl|Senha. The password is compared after
            // EmailConfiguracao() decrypts it.
            Assert.Equal("conta@eldevex.example|localhost|2525|1|segredo", EmailConfiguracao());

            Controle<CheckBox>(outra, "ckbIniciarJuntoComWindows").Checked = false;
            // Unticking the box removes the value, so AbrirJuntoComWindows turns false.
            Assert.False(outra.AbrirJuntoComWindows());
            outra.Dispose();
        }

        [Fact]
        public async Task Etiqueta_NovaEEditadaComSuasCores_GravadaAntesDeATelaFechar()
        {
            // A random six-digit suffix keeps this description apart from tags left in data.db by
            // earlier runs.
            var descricao = "Etiqueta " + Dados.Digitos(6);
            string gravada = null;
            const string consulta = "SELECT Descricao || '|' || CorFundo || '|' || CorLetra FROM EtiquetaDfe WHERE Descricao LIKE $p0";
            var frm = new FrmEtiquetaDfeCadastro(null);
            // The row is read inside FormClosed. The assert therefore proves the tag was written
            // before the screen finished closing. The LIKE with "%" also matches the " alterada"
            // description after the edit.
            frm.FormClosed += (s, e) => gravada = (string)Dados.Sql("data.db", consulta, descricao + "%");
            frm.Show();
            Controle<Control>(frm, "txtDescricao").Text = descricao;
            Controle<Label>(frm, "lblCor").BackColor = Color.Red;
            Controle<Label>(frm, "lblCor").ForeColor = Color.White;
            Rodar(() => Controle<Button>(frm, "btnSalvar").PerformClick(), _ => frm.IsDisposed);
            // Colors are stored as Color.ToString() text, so a named color is stored as "Color
            // [Red]".
            Assert.Equal($"{descricao}|Color [Red]|Color [White]", gravada);

            var edicao = new FrmEtiquetaDfeCadastro(await StartUnity.container.Resolve<IEtiquetaDfeRepository>().ObterPorDescricao(descricao));
            edicao.FormClosed += (s, e) => gravada = (string)Dados.Sql("data.db", consulta, descricao + "%");
            edicao.Show();
            // Colors loaded from the database are compared by ARGB value. Color equality also
            // compares whether a color is a named one, and that could differ even when the values
            // match.
            Assert.Equal(Color.Red.ToArgb(), Controle<Label>(edicao, "lblCor").BackColor.ToArgb());
            Assert.Equal(Color.White.ToArgb(), Controle<Label>(edicao, "lblCor").ForeColor.ToArgb());
            Controle<Control>(edicao, "txtDescricao").Text = descricao + " alterada";
            Controle<Label>(edicao, "lblCor").BackColor = Color.FromArgb(10, 20, 30);
            Rodar(() => Controle<Button>(edicao, "btnSalvar").PerformClick(), _ => edicao.IsDisposed);
            // An unnamed color is stored with its components. FromArgb(10, 20, 30) gives alpha
            // 255, so the text is "Color [A=255, R=10, G=20, B=30]".
            Assert.Equal($"{descricao} alterada|Color [A=255, R=10, G=20, B=30]|Color [White]", gravada);
        }

        [Fact]
        public async Task EmailXml_EnvioAutomaticoDoFrmMain_MandaOZipDoMesAnterior_ERegistraOControle()
        {
            var destinatario = $"contador{Dados.Digitos(8)}@escritorio.example";
            // Automatic sending is switched on, with the settings dated two months back.
            EnvioAutomatico(destinatario);
            ConfigurarSmtp("2525");
            var empresa = await Dados.NovaEmpresa(StartUnity.container.Resolve<IEmpresaService>());
            // Two authorized NF-e are added in the previous month. Their keys come back sorted.
            var chaves = await NfesDoMesAnterior(empresa, 2);

            using (var frm = new FrmMain())
                Rodar(frm.Show, _ => Convert.ToInt32(Dados.Sql("data.db", "SELECT count(*) FROM EmailControleEnvio WHERE EmpresaId = $p0", empresa.Id)) == 1);

            var mes = DateTime.Now.AddMonths(-1);
            // The keys are joined with ';' and end with a trailing ';'. For keys A and B, Chaves
            // is "A;B;". The count column is 2 and the month is not zero-padded.
            Assert.Equal($"{destinatario}|1|{mes.Month}|{mes.Year}|2|{string.Join(";", chaves)};", Dados.Sql("data.db",
                "SELECT EmailDestinatario || '|' || FoiEnviadoAutomaticamente || '|' || MesReferencia || '|' || AnoReferencia || '|' || QuantidadeXmlEnviados || '|' || Chaves FROM EmailControleEnvio WHERE EmpresaId = $p0", empresa.Id));
            var eml = Email(destinatario, $"Xml's Df-e localizados {mes.Month}/{mes.Year} - {empresa.Documento.NumeroFormatado}");
            var anexo = Anexo(eml);
            // The attachment is named month-year-document number.zip, with the month unpadded,
            // just as in the subject.
            Assert.Equal($"{mes.Month}-{mes.Year}-{empresa.Documento.Numero}.zip", anexo.Key);
            using (var zip = new ZipArchive(new MemoryStream(anexo.Value)))
                Assert.Equal(chaves.Select(x => x + "-procNFe.xml"), zip.Entries.Select(x => x.Name).OrderBy(x => x));
        }

        [Fact]
        public async Task EmailXml_EnvioManualDeOutroMes_NaoMudaOMesDoEnvioAutomatico()
        {
            EnvioAutomatico("contador@escritorio.example");
            ConfigurarSmtp("2525");
            var empresa = await Dados.NovaEmpresa(StartUnity.container.Resolve<IEmpresaService>());
            await NfesDoMesAnterior(empresa, 1);
            var servico = StartUnity.container.Resolve<IEnvioEmailXmlService>();
            var outro = DateTime.Now.AddMonths(-3);
            // A manual send for a month three months back happens first. It must not be treated as
            // the automatic run for last month.
            await servico.Enviar(empresa, false, outro.Month, outro.Year);

            await servico.Enviar(empresa, true);

            var mes = DateTime.Now.AddMonths(-1);
            // After the automatic run, the row shows automatic = 1 and last month's month and
            // year.
            Assert.Equal($"1|{mes.Month}|{mes.Year}", Dados.Sql("data.db",
                "SELECT FoiEnviadoAutomaticamente || '|' || MesReferencia || '|' || AnoReferencia FROM EmailControleEnvio WHERE EmpresaId = $p0", empresa.Id));
        }

        [Fact]
        public async Task EmailDas_EnvioAutomaticoDoFrmMain_MandaCadaPdfNaoEnviadoComOSeuMes_EFicamMarcadosComoEnviados()
        {
            EnvioAutomatico("contador@escritorio.example");
            ConfigurarSmtp("2525");
            var destinatario = $"das{Dados.Digitos(8)}@empresa.example";
            // DAS PDFs are created for two months back and one month back, and these are the only
            // unsent PDFs in the table.
            var pdfs = await DasNaoEnviados(destinatario, 2, 1);

            using (var frm = new FrmMain())
                Rodar(frm.Show, _ => Convert.ToInt32(Dados.Sql("data.db", "SELECT count(*) FROM PdfPGDas WHERE FoiEnviadoEmail = 0")) == 0);

            foreach (var das in pdfs)
            {
                var mes = das.DataPeriodoApuracao;
                // In the DAS subject and body, the month is zero-padded to two digits.
                var eml = Email(destinatario, $"DAS - Empresa Simples - REF {mes.Month:00}/{mes.Year}");
                Assert.Contains($"DAS (PGDAS) de {mes.Month:00}/{mes.Year}.", Corpo(eml));
                var anexo = Anexo(eml);
                // The attachment carries the renamed file's name, but its bytes are those of the
                // originally downloaded file.
                Assert.Equal(Path.GetFileName(das.CaminhoNomeArquivoRenomeado), anexo.Key);
                Assert.Equal(File.ReadAllBytes(das.CaminhoNomeArquivo), anexo.Value);
                // Each PDF is flagged as sent, and its control row records a successful send.
                Assert.Equal("1|1", Dados.Sql("data.db", @"SELECT p.FoiEnviadoEmail || '|' || c.EnviadoComSucesso FROM PdfPGDas p
                    JOIN PdfPGDasControleEmail c ON c.PdfPGDasId = p.Id WHERE p.Id = $p0", das.Id));
            }
        }

        [Fact]
        public async Task EmailDas_PdfDeCnpjSemEmpresaQueSincronizaDas_FicaComOErroRegistrado_EOOutroEEnviado()
        {
            ConfigurarSmtp("2525");
            // Automatic XML sending is left off here. Only the DAS service is called directly.
            var das = (await DasNaoEnviados($"das{Dados.Digitos(8)}@empresa.example", 1)).Single();
            // The second DAS has a CNPJ that belongs to no company, and it reuses the first DAS's
            // file, so only the missing company differs.
            var semEmpresa = await OutroDas(Dados.Cnpj(), das.CaminhoNomeArquivo);

            await StartUnity.container.Resolve<IEnvioEmailPDFPGDASService>().Enviar(null, true);

            const string consulta = @"SELECT p.FoiEnviadoEmail || '|' || c.EnviadoComSucesso FROM PdfPGDas p
                JOIN PdfPGDasControleEmail c ON c.PdfPGDasId = p.Id WHERE p.Id = $p0";
            Assert.Equal("1|1", Dados.Sql("data.db", consulta, das.Id));
            // The orphan PDF stays unsent and gets a control row with EnviadoComSucesso 0, while
            // the other PDF is still sent.
            Assert.Equal("0|0", Dados.Sql("data.db", consulta, semEmpresa.Id));
        }

        [Fact]
        public async Task EmailDas_PdfSemArquivo_OErroChegaAQuemChama()
        {
            ConfigurarSmtp("2525");
            var das = (await DasNaoEnviados($"das{Dados.Digitos(8)}@empresa.example", 1)).Single();
            // This DAS belongs to the same company but points to a file that was never written.
            await OutroDas(das.Documento.Numero, Path.Combine(pasta, "nao-baixado.pdf"));

            // Instead of being recorded as a failed attempt, the missing file surfaces to the
            // caller as ArgumentNullException.
            await Assert.ThrowsAsync<ArgumentNullException>(() => StartUnity.container.Resolve<IEnvioEmailPDFPGDASService>().Enviar(null, true));
        }

        [Fact]
        public async Task Erros_EmpresaInvalidaOuBancoContabilInacessivelNaoSalvam_EEmailNaoEntregueViraNotificacao()
        {
            EnvioAutomatico("contador@escritorio.example");
            var empresas = Convert.ToInt32(Dados.Sql("data.db", "SELECT count(*) FROM Empresa"));
            var frm = new FrmEmpresaCadastro(null);
            frm.Show();
            Controle<Control>(frm, "txtNome").Text = "A";
            // The expected dialog list asserts that this CNPJ is rejected as invalid.
            Controle<Control>(frm, "txtCpfCnpj").Text = "11222333000100";
            Controle<ComboBox>(frm, "cmbUf").SelectedItem = EEstado.SP;
            Controle<CheckBox>(frm, "ckbNfe").Checked = true;
            Controle<RadioButton>(frm, "rdbA1Arquivo").Checked = true;
            Controle<Control>(frm, "txtCertificadoSenha").Text = "1234";
            Controle<Control>(frm, "txtCertificadoCaminho").Text = Path.Combine(pasta, "nao-existe.pfx");
            Controle<Control>(frm, "txtCertificadoSerie").Text = "01";
            Controle<DateTimePicker>(frm, "dtpCertValidade").Value = DateTime.Today.AddYears(1);
            // The wait ends once at least three dialogs have appeared. The assert fixes their
            // order: name, document, certificate path.
            var dialogos = Rodar(() => Controle<Button>(frm, "btnSalvar").PerformClick(), d => d.Count >= 3);
            Assert.Equal(new[] { "Nome inválido, quantidade de caracteres deve ser entre 3 e 60", "CPF/CNPJ inválido", "Caminho do Arquivo inválido, o caminho não existe." }, dialogos);
            Assert.False(frm.IsDisposed);

            // The accounting database cannot be opened: a warning, the failure itself, and nothing saved.
            var configFile = File.ReadAllText("Banco\\ConfigFile.json");
            Controle<Control>(frm, "txtNome").Text = "Empresa Sem Contabil";
            Controle<Control>(frm, "txtCpfCnpj").Text = Dados.Cnpj();
            Controle<CheckBox>(frm, "ckbNfe").Checked = false;
            Controle<CheckBox>(frm, "ckbIntegracaoContabil").Checked = true;
            Controle<Control>(frm, "txtCaminhoContabilBd").Text = Path.Combine(pasta, "nao-existe.fdb");
            // The first dialog is the path warning and the second is the connection failure.
            dialogos = Rodar(() => Controle<Button>(frm, "btnSalvar").PerformClick(), d => d.Count >= 2);
            Assert.StartsWith("Caminho do Contabil.fdb inválido", dialogos[0]);
            Assert.StartsWith("Falha na conexão", dialogos[1]);
            Assert.False(frm.IsDisposed);
            // The company count is unchanged and the form stays open.
            Assert.Equal(empresas, Convert.ToInt32(Dados.Sql("data.db", "SELECT count(*) FROM Empresa")));
            Assert.Equal(configFile, File.ReadAllText("Banco\\ConfigFile.json"));
            frm.Dispose();

            // No SMTP server on the configured port: not recorded as sent; an automatic run leaves a notification.
            ConfigurarSmtp("2599");
            var empresa = await Dados.NovaEmpresa(StartUnity.container.Resolve<IEmpresaService>());
            await NfesDoMesAnterior(empresa, 1);
            var retorno = await StartUnity.container.Resolve<IEnvioEmailXmlService>().Enviar(empresa, true);
            Assert.False(retorno.EmailFoiEnviado);
            Assert.NotEmpty(retorno.Mensagem);
            // count(*) comes back as a 64-bit integer, hence 0L.
            Assert.Equal(0L, Dados.Sql("data.db", "SELECT count(*) FROM EmailControleEnvio WHERE EmpresaId = $p0", empresa.Id));
            Assert.Equal("E-mail não enviado", Dados.Sql("data.db", "SELECT Titulo FROM NotificacaoSistema WHERE EmpresaId = $p0", empresa.Id));

            // The same for a DAS: it stays unsent, for the next run, and the failed attempt is recorded with its error.
            var das = (await DasNaoEnviados("das@empresa.example", 1)).Single();
            retorno = await StartUnity.container.Resolve<IEnvioEmailPDFPGDASService>().Enviar(null, true);
            Assert.False(retorno.EmailFoiEnviado);
            Assert.Equal(0L, Dados.Sql("data.db", "SELECT FoiEnviadoEmail FROM PdfPGDas WHERE Id = $p0", das.Id));
            // group_concat covers every attempt recorded for the PDF. Exactly one failed row is
            // expected, and its Observacao equals the returned message.
            Assert.Equal($"0|{retorno.Mensagem}", Dados.Sql("data.db", "SELECT group_concat(EnviadoComSucesso || '|' || Observacao) FROM PdfPGDasControleEmail WHERE PdfPGDasId = $p0", das.Id));
        }

        /// <summary>A company that syncs DAS only, mailed at destinatario, and its identified DAS PDFs of the months that many months back, the only ones unsent.</summary>
        private async Task<List<PdfPGDas>> DasNaoEnviados(string destinatario, params int[] mesesAtras)
        {
            // Every existing PDF is marked as sent so that tests waiting on "no unsent PDF" only
            // see the PDFs created here.
            Dados.Sql("data.db", "UPDATE PdfPGDas SET FoiEnviadoEmail = 1");
            var configuracao = EmpresaConfiguracao.Factory.Create(false, false, false, ETipoAmbiente.Homologacao, false, false, false, true, 0, 0, destinatario, false, "", "");
            var empresa = await StartUnity.container.Resolve<IEmpresaService>().Adicionar(
                Empresa.Factory.Create(Dados.Cnpj(), "Empresa Simples", "SP", "", "", "", ETipoCertificado.A1, DateTime.Now.AddYears(1), configuracao));
            var pdfs = StartUnity.container.Resolve<IPdfPGDasRepository>();
            var lista = new List<PdfPGDas>();
            foreach (var mes in mesesAtras.Select(x => DateTime.Now.AddMonths(-x)))
            {
                var pdf = Path.Combine(pasta, $"baixado-{mes:yyyy-MM}.pdf");
                // A minimal PDF-shaped text file. Test 455 compares the attachment with these
                // bytes.
                File.WriteAllText(pdf, $"%PDF-1.4\n% DAS de teste {mes:MM/yyyy}\n%%EOF\n");
                // The reference date is the first day of the target month. The subjects are built
                // from its month and year.
                var das = PdfPGDas.Factory.Create("07202600000001", empresa.Documento.Numero, "Empresa Simples", new DateTime(mes.Year, mes.Month, 1), DateTime.Today.AddDays(5), 123.45m, pdf);
                das.Identificar();
                // This sets the renamed path, whose file name becomes the attachment name. The
                // file itself is never written.
                das.RenomearArquivo(Path.Combine(pasta, $"DAS-{empresa.Documento.Numero}-{mes:yyyy-MM}.pdf"));
                pdfs.Adicionar(das);
                lista.Add(das);
            }
            // A single commit saves every PDF in the loop.
            await pdfs.UnitOfWork.Commit();
            return lista;
        }

        /// <summary>One more unsent DAS of last month, of this CNPJ, registered from this downloaded file.</summary>
        private async Task<PdfPGDas> OutroDas(string documento, string arquivo)
        {
            var mes = DateTime.Now.AddMonths(-1);
            // It uses the same month and value as DasNaoEnviados but a different document number
            // and company name.
            var das = PdfPGDas.Factory.Create("07202600000002", documento, "Outra Empresa", new DateTime(mes.Year, mes.Month, 1), DateTime.Today.AddDays(5), 123.45m, arquivo);
            das.RenomearArquivo(Path.Combine(pasta, $"DAS-{documento}-outro.pdf"));
            var pdfs = StartUnity.container.Resolve<IPdfPGDasRepository>();
            pdfs.Adicionar(das);
            await pdfs.UnitOfWork.Commit();
            return das;
        }

        /// <summary>Automatic XML e-mail on, to these addresses, with settings registered two months ago.</summary>
        private static void EnvioAutomatico(string destinatarios) =>
            Dados.Sql("data.db", "UPDATE ConfiguracaoGeral SET EmailEnvioAutomatico = 1, EmailEnvioXmls = $p0, DataCadastro = $p1 WHERE Id = 1",
                destinatarios, DateTime.Now.AddMonths(-2).ToString("yyyy-MM-dd HH:mm:ss"));

        private static async Task<List<string>> NfesDoMesAnterior(Empresa empresa, int quantidade)
        {
            var servico = StartUnity.container.Resolve<INfeResumidaService>();
            var mes = DateTime.Now.AddMonths(-1);
            // The keys are sorted so callers can compare them directly with the sorted zip entries
            // and with the ';'-joined Chaves.
            var chaves = Enumerable.Range(0, quantidade).Select(_ => Dados.Chave("55")).OrderBy(x => x).ToList();
            foreach (var chave in chaves)
            {
                var nfe = NfeResumida.Factory.Create(1, empresa.Id, chave, EmitenteNfe.Factory.Create("Emitente", "123"),
                    new DateTime(mes.Year, mes.Month, 10), 10m, ESituacaoNFe.Autorizado, ETipoAmbiente.Homologacao);
                // A minimal XML holding only the key is stored as the document's content.
                nfe.DefinirXml($"<nfeProc><chNFe>{chave}</chNFe></nfeProc>");
                await servico.Adicionar(nfe);
            }
            return chaves;
        }

        /// <summary>Points EmailConfiguracao Id 1 at the local SMTP stand-in through FrmEmailConfiguracao.</summary>
        private void ConfigurarSmtp(string porta)
        {
            var frm = new FrmEmailConfiguracao();
            frm.Show();
            // Saving closes the form. Waiting for IsDisposed means the row is written before the
            // test goes on.
            Rodar(() => PreencherEmail(frm, porta), _ => frm.IsDisposed);
        }

        private static void PreencherEmail(Form frm, string porta)
        {
            Controle<Control>(frm, "txtEmail").Text = "conta@eldevex.example";
            Controle<Control>(frm, "txtSenha").Text = "segredo";
            Controle<Control>(frm, "txtSmtp").Text = "localhost";
            Controle<Control>(frm, "txtPorta").Text = porta;
            Controle<CheckBox>(frm, "ckbSsl").Checked = true;
            // Clicked from the message loop: a timer's tick does not run again while its handler waits.
            frm.BeginInvoke((Action)Controle<Button>(frm, "btnSalvar").PerformClick);
        }

        private static string EmailConfiguracao()
        {
            var linha = ((string)Dados.Sql("data.db", "SELECT Email || '|' || Smtp || '|' || Porta || '|' || Ssl || '|' || Senha FROM EmailConfiguracao WHERE Id = 1")).Split('|');
            // Senha is the fifth field. It is decrypted so the test can compare the password as
            // typed.
            linha[4] = Criptografia.Descriptografar(linha[4]);
            return string.Join("|", linha);
        }

        private string Certificado()
        {
            string chave = Path.Combine(pasta, "chave.pem"), certificado = Path.Combine(pasta, "certificado.pem"), pfx = Path.Combine(pasta, "empresa.pfx");
            // Creates an RSA key and a one-year self-signed certificate with no passphrase on the
            // key file.
            Openssl($"req -x509 -newkey rsa:2048 -nodes -days 365 -subj /CN=EMPRESA-TESTE -keyout {chave} -out {certificado}");
            // Bundles them into a PFX protected by "1234", with SHA1 and 3DES chosen explicitly
            // instead of the tool's defaults.
            Openssl($"pkcs12 -export -out {pfx} -inkey {chave} -in {certificado} -passout pass:1234 -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1");
            return pfx;
        }

        private static void Openssl(string argumentos)
        {
            using (var processo = Process.Start(new ProcessStartInfo("openssl", argumentos) { UseShellExecute = false, RedirectStandardError = true }))
            {
                // Standard error is read to the end before waiting. If the redirected pipe filled
                // up, the process could block and WaitForExit would never return.
                processo.StandardError.ReadToEnd();
                processo.WaitForExit();
                // A non-zero exit code fails the test here, before a missing PFX could cause a
                // less clear error later.
                Assert.Equal(0, processo.ExitCode);
            }
        }

        /// <summary>The .eml the SMTP stand-in saved for this recipient and subject.</summary>
        private static string Email(string destinatario, string assunto)
        {
            // The folder is polled every 200 ms for up to 10 seconds, because the mail server
            // writes the file asynchronously.
            var limite = DateTime.Now.AddSeconds(10);
            string eml;
            // A message matches only when both the To header and the Subject header match. This
            // keeps mails left over from other tests or runs out of the result.
            while ((eml = Directory.GetFiles(PastaEmails, "*.eml").Select(File.ReadAllText)
                       .FirstOrDefault(x => x.Contains("To: " + destinatario) && x.Contains("Subject: " + assunto))) == null && DateTime.Now < limite)
                Thread.Sleep(200);
            Assert.NotNull(eml);
            return eml;
        }

        /// <summary>The decoded text of the mail's body part.</summary>
        private static string Corpo(string eml)
        {
            // The regex takes the first text/html part, skips its headers up to the blank line,
            // and captures the base64 block, which is then decoded as UTF-8.
            var corpo = Regex.Match(eml, @"content-type: text/html[\s\S]*?\r?\n\r?\n(?<dados>[A-Za-z0-9+/=\r\n]+)", RegexOptions.IgnoreCase).Groups["dados"].Value;
            return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(corpo));
        }

        private static KeyValuePair<string, byte[]> Anexo(string eml)
        {
            // The regex takes the first part with a filename, with or without quotes, and decodes
            // the base64 block after its blank line.
            var parte = Regex.Match(eml, @"filename=""?(?<nome>[^""\r\n]+)""?\r?\n\r?\n(?<dados>[A-Za-z0-9+/=\r\n]+)");
            return new KeyValuePair<string, byte[]>(parte.Groups["nome"].Value, Convert.FromBase64String(parte.Groups["dados"].Value));
        }
    }
}
