/*
 * Drives the NF-e and CT-e manifest pages end to end through xUnit facts. Each fact creates its
 * own company with NovaEmpresa or EmpresaComNotas, writes NSU-numbered XML files with Escrever
 * into that company's SefazLocal folder, and opens FrmMain and the page with Abrir. It then works
 * the grids, menus and buttons through Rodar, and checks the dialogs Rodar returns along with what
 * the services and files hold afterwards. Every Rodar call passes Responder along, which answers
 * the folder, tag-picker and company forms from pastaAEscolher and etiquetaAEscolher, so those
 * fields must be set before the action that opens the dialog. The constructor installs a Windows
 * Forms synchronization context and starts the program, and Dispose closes FrmMain and restores
 * the earlier context.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Unity;
using Xunit;
using Zenroren.Contabil.Integracao.DataObjects;
using Zenroren.Contabil.Integracao.Datas.Repositories;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using Zenroren.MDFe.Domain.ValueObjects.Documentos;
using Zenroren.MDFe.Forms;
using static Zenroren.Tests.Telas;

namespace Zenroren.Tests
{
    /// <summary>
    /// The NF-e and CT-e pages' jobs as FrmMain hosts them, on the test output folder's database as Program's
    /// start joins it, against the tax-authority stand-in: each test has a company of its own and writes that
    /// company's documents into the stand-in's folder (SefazLocal beside the tests). The CT-e sync is driven
    /// past the page's clock gate, which no test may depend on.
    /// </summary>
    [Collection("Programa")]
    public class NfeCteTests : IDisposable
    {
        /// <summary>
        /// Default namespaces of the generated documents: resNFe, procEventoNFe and nfeProc use
        /// NsNfe, and cteProc uses NsCte.
        /// </summary>
        private const string NsNfe = "http://www.portalfiscal.inf.br/nfe", NsCte = "http://www.portalfiscal.inf.br/cte";
        /// <summary>
        /// Captured by the field initializer, which runs before the constructor body installs the
        /// Windows Forms context, so it holds whatever context the test runner had; Dispose puts it
        /// back.
        /// </summary>
        private readonly SynchronizationContext contextoAnterior = SynchronizationContext.Current;
        private readonly IEmpresaService empresas;
        private readonly INfeResumidaService nfes;
        /// <summary>
        /// One issue time per test instance, five minutes in the past, written into every dhEmi,
        /// dhRecbto and dhRegEvento; the period search and the CT-e period query are built from it,
        /// so the XML and those filters stay in step.
        /// </summary>
        private readonly DateTime emissao = DateTime.Now.AddMinutes(-5);
        /// <summary>
        /// Created by Abrir on the first page a test opens and disposed in Dispose; null until
        /// then.
        /// </summary>
        private FrmMain frm;
        /// <summary>
        /// Set by NovaEtiqueta and read by Responder to pick that tag, so NovaEtiqueta must run
        /// before any click on col_etiqueta.
        /// </summary>
        private EtiquetaDfe etiquetaAEscolher;
        /// <summary>
        /// Folder Responder puts in the folder dialog; it has to be assigned before the action that
        /// opens that dialog.
        /// </summary>
        private string pastaAEscolher;

        public NfeCteTests()
        {
            // Installed before Program.Iniciar and before any form exists, so awaits inside the
            // pages resume on this thread's message loop rather than on a pool thread.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // xdg-open opens the PDFs and folders; with no desktop here it hands them to this "browser".
            Environment.SetEnvironmentVariable("BROWSER", "true");
            Program.Iniciar();
            // Resolved only after Program.Iniciar has built StartUnity.container.
            empresas = StartUnity.container.Resolve<IEmpresaService>();
            nfes = StartUnity.container.Resolve<INfeResumidaService>();
        }

        public void Dispose()
        {
            // frm is still null when a test never opened a page, hence the null-conditional.
            frm?.Dispose();
            SynchronizationContext.SetSynchronizationContext(contextoAnterior);
        }

        [Fact]
        public async Task NfeSincronizar_GuardaResumosNotaEventoXmlEUltimoNsu()
        {
            var (empresa, chaves) = await EmpresaComNotas();
            var nfe = Abrir<FrmManifestacaoNfe>(empresa);

            // The manual sync reads NSUs 1 to 4; the only dialog expected is the success message,
            // so any extra alert fails the first assert.
            var dialogos = Rodar(() => nfe.Sincronizar(empresa, ETipoVerificacao.Manual));

            Assert.Equal(new[] { "Sincronizado com sucesso!" }, dialogos);
            var resumo = await nfes.ObterPorChaveEmpresaId(chaves[0], empresa.Id);
            // The summary at NSU 1 becomes Verificada, keeps the vNF 150.75 it carried, and has no
            // XML path.
            Assert.Equal(new object[] { EStatusNfe.Verificada, 150.75m, null }, new object[] { resumo.Status, resumo.Valor, resumo.CaminhoXml });
            // The full nfeProc at NSU 3 gives chaves[2] status Localizado and a saved XML file,
            // and the procEventoNFe at NSU 4 adds its one event of type 110110.
            var nota = await nfes.ObterPorId((await nfes.ObterPorChaveEmpresaId(chaves[2], empresa.Id)).Id);
            Assert.Equal(EStatusNfe.Localizado, nota.Status);
            Assert.Contains(chaves[2], File.ReadAllText(nota.CaminhoXml));
            Assert.Equal(110110, Assert.Single(nota.Eventos).TipoEvento);
            // UltimoNsuNfe equals the highest NSU written, 4; the grid shows 3 rows because the
            // event at NSU 4 belongs to an existing key instead of adding a row.
            Assert.Equal(4, (await empresas.ObterPorId(empresa.Id)).Configuracao.UltimoNsuNfe);
            Assert.Equal(3, Controle<DataGridView>(nfe, "dgv").RowCount);
        }

        [Fact]
        public async Task NfeManifestacoesDoMenu_RegistramEventoEStatus()
        {
            var (empresa, chaves) = await EmpresaComNotas();
            var nfe = Abrir<FrmManifestacaoNfe>(empresa);
            Rodar(() => nfe.Sincronizar(empresa, ETipoVerificacao.Manual));

            // Each manifest acts on the row Linha makes current, so for each key the selection
            // must come before the menu click.
            Manifestar(nfe, chaves[0], "ciênciaDaEmissãoToolStripMenuItem");
            Manifestar(nfe, chaves[1], "desconhecimentoDaOperaçãoToolStripMenuItem");
            Manifestar(nfe, chaves[2], "operaçãoNãoRealizadaToolStripMenuItem");
            // Read now because the confirmation below replaces CienciaOk on the same note.
            var ciencia = (await Recarregar(empresa, chaves[0])).Status;
            Manifestar(nfe, chaves[0], "confirmaçãoDaEmissãoToolStripMenuItem");

            Assert.Equal(EStatusNfe.CienciaOk, ciencia);
            Assert.Equal(EStatusNfe.DesconhecimentoOk, (await Recarregar(empresa, chaves[1])).Status);
            Assert.Equal(EStatusNfe.NaoRealizadaOk, (await Recarregar(empresa, chaves[2])).Status);
            var confirmada = await Recarregar(empresa, chaves[0]);
            Assert.Equal(new object[] { EStatusNfe.ConfirmacaoOk, EManifestadaPor.EldeVex }, new object[] { confirmada.Status, confirmada.ManifestadaPor });
            // chaves[0] ends with two events, one from each of its manifests; sorting highest type
            // first makes the comparison independent of storage order, and all carry response code
            // 135.
            Assert.Equal(new long[] { 210210, 210200 }, confirmada.Eventos.Select(x => x.TipoEvento).OrderByDescending(x => x));
            Assert.All(confirmada.Eventos, x => Assert.Equal(135, x.CodigoStatusResposta));
        }

        [Fact]
        public async Task NfeBaixarXml_GuardaONfeProcQueOStandInDaPelaChave()
        {
            var (empresa, chaves) = await EmpresaComNotas();
            var nfe = Abrir<FrmManifestacaoNfe>(empresa);
            Rodar(() => nfe.Sincronizar(empresa, ETipoVerificacao.Manual));
            // NSU 5 is written after the sync stored NSUs 1 to 4 and holds the full nfeProc for
            // the summary chaves[0], which still has no XML.
            Escrever(empresa, 5, NfeProc(chaves[0], empresa));

            Linha(nfe, chaves[0]);
            // The pronto predicate ignores the dialog list and reloads the note until CaminhoXml
            // is set, so the wait ends only once the download has saved the file.
            Rodar(() => Menu(nfe, "baixaXMLToolStripMenuItem"), _ => Recarregar(empresa, chaves[0]).Result.CaminhoXml != null);

            var baixada = await Recarregar(empresa, chaves[0]);
            // The saved file is named after the key with the -procNFe.xml suffix and holds the
            // nfeProc root; the note's stored Xml carries the key too.
            Assert.EndsWith(chaves[0] + "-procNFe.xml", baixada.CaminhoXml);
            Assert.Contains("<nfeProc", File.ReadAllText(baixada.CaminhoXml));
            Assert.Contains(chaves[0], baixada.Xml.Xml);
        }

        [Fact]
        public async Task NfeXmlPorChave_SoAsChavesENsusValidosSaoLidos_EAsChavesBaixadasEGuardadas()
        {
            // No summaries here: the only document is the full NF-e at NSU 1, so the key can only
            // be stored through the by-key download.
            var empresa = await NovaEmpresa();
            var nova = Dados.Chave("55");
            Escrever(empresa, 1, NfeProc(nova, empresa));
            var nfe = Abrir<FrmManifestacaoNfe>(empresa);

            // Replaces the 44th character, the access key's check digit, with a different digit:
            // '9' wraps to '0' and any other digit is bumped, so '4' becomes '5'.
            var digitoErrado = nova.Substring(0, 43) + (nova[43] == '9' ? '0' : (char)(nova[43] + 1));
            List<ChaveNFe> lidas;
            using (var porChave = new FrmXmlPorChave(empresa))
            {
                porChave.Show();
                // Three lines: the valid key, the same key with its first digit dropped (43
                // characters), and the key with the wrong check digit; only the first may survive.
                Controle<TextBox>(porChave, "txtChaves").Text = nova + "\n" + nova.Substring(1) + "\n" + digitoErrado;
                Controle<Button>(porChave, "btnDownload").PerformClick();
                lidas = porChave.ObterChaves();
                // Runs inside the using block so porChave is still alive when ObterNSUs is read.
                Rodar(() => nfe.BaixarPorChavesENSUs(empresa, lidas, porChave.ObterNSUs()));
            }

            Assert.Equal(nova, Assert.Single(lidas).Chave);
            using (var porNsu = new FrmXmlPorChave(empresa))
            {
                porNsu.Show();
                Controle<RadioButton>(porNsu, "rdbNSUs").Checked = true;
                // In NSU mode the empty line and the non-numeric line are dropped, leaving only
                // "5"; this second form is only checked, and its NSUs are never downloaded.
                Controle<TextBox>(porNsu, "txtChaves").Text = "5\n\nabc";
                Controle<Button>(porNsu, "btnDownload").PerformClick();
                Assert.Equal(new[] { "5" }, porNsu.ObterNSUs());
            }
            var guardada = await Recarregar(empresa, nova);
            Assert.Equal(EStatusNfe.Localizado, guardada.Status);
            Assert.Contains(nova, File.ReadAllText(guardada.CaminhoXml));
        }

        [Fact]
        public async Task NfeDanfeExportacaoEGrade_PdfXmlsVisualizarEtiquetaEEventos()
        {
            var (empresa, chaves) = await EmpresaComNotas();
            var nfe = Abrir<FrmManifestacaoNfe>(empresa);
            Rodar(() => nfe.Sincronizar(empresa, ETipoVerificacao.Manual));
            // Created before the grid clicks so Responder can choose it when the tag picker opens.
            var etiqueta = await NovaEtiqueta();

            // Ticks every row, so the DANFE button and the export below act on all three notes.
            Controle<CheckBox>(nfe, "ckbTodos").Checked = true;
            var danfe = Rodar(() => Controle<Button>(nfe, "btnDanfe").PerformClick());
            var pasta = Path.Combine(Path.GetTempPath(), "exportar-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            // ObterNfesSelecionadasDoGrid(false) feeds the export the ticked rows; the asserts
            // expect exactly one file, for the only note with XML, somewhere under pasta.
            Rodar(() => nfe.ExportarXml(nfe.ObterNfesSelecionadasDoGrid(false), pasta));
            // The documents report reads its definition beside the program (here the test host) and writes Temps/Eldevex001.PDF there.
            var programa = Path.GetDirectoryName(Application.ExecutablePath);
            Directory.CreateDirectory(Path.Combine(programa, "Reports"));
            // Overwrite is on because the copied definition stays in place from one test to the
            // next.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports", "Eldevex001.rdlc"), Path.Combine(programa, "Reports", "Eldevex001.rdlc"), true);
            var pdf = Path.Combine(programa, "Temps", "Eldevex001.PDF");
            // File.Delete does nothing when the file is absent; removing an earlier PDF means the
            // read below can only see this click's output.
            File.Delete(pdf);
            Rodar(() => Controle<Button>(nfe, "BtnRelatorioDocumentos01").PerformClick());
            var relatorio = File.ReadAllText(pdf);
            // Each Clicar returns the dialogs its cell click raised: the XML viewer and the events
            // list on chaves[2], then the tag picker on chaves[1], which Responder answers.
            var visualizar = Clicar(nfe, "col_visualizar_xml", chaves[2]);
            var eventos = Clicar(nfe, "col_eventos", chaves[2]);
            var etiquetar = Clicar(nfe, "col_etiqueta", chaves[1]);

            var nota = await Recarregar(empresa, chaves[2]);
            // The DANFE is saved beside the note's XML with a .pdf extension, and reading it as
            // text is enough to see the %PDF header.
            Assert.StartsWith("%PDF", File.ReadAllText(Path.ChangeExtension(nota.CaminhoXml, ".pdf")));
            // The two summaries have no XML yet: each gets its alert, and no PDF.
            Assert.Equal(2, danfe.Count(x => x.StartsWith("Xml não localizado")));
            var exportado = Directory.GetFiles(pasta, "*.xml", SearchOption.AllDirectories);
            Assert.Equal("Nfe" + chaves[2] + ".xml", Path.GetFileName(Assert.Single(exportado)));
            Assert.Equal(nota.Xml.Xml, File.ReadAllText(exportado[0]));
            Assert.StartsWith("%PDF", relatorio);
            // Every key must appear in the report's text, so the report covers all three ticked
            // notes.
            Assert.All(chaves, chave => Assert.Contains(chave, relatorio));
            Assert.Equal("FrmVisualizarXml " + nota.Xml.Xml, Assert.Single(visualizar));
            Assert.Contains("Carta de Correcao", Assert.Single(eventos));
            Assert.Equal("FrmEtiquetaDfeSelecionar", Assert.Single(etiquetar));
            Assert.Equal(etiqueta.Id, (await Recarregar(empresa, chaves[1])).EtiquetaDfeId);
        }

        [Fact]
        public async Task NfePesquisa_PorChavePorStatusSemXmlEPorPeriodo()
        {
            var (empresa, chaves) = await EmpresaComNotas();
            var nfe = Abrir<FrmManifestacaoNfe>(empresa);
            Rodar(() => nfe.Sincronizar(empresa, ETipoVerificacao.Manual));
            var grade = Controle<DataGridView>(nfe, "dgv");
            // Snapshot of the keys on screen, sorted, taken from the NfeResumida bound in
            // col_objeto; it is called after each search because each Pesquisar refills the grid.
            Func<string[]> chavesNaGrade = () => grade.Rows.Cast<DataGridViewRow>().Select(x => ((NfeResumida)x.Cells["col_objeto"].Value).ChaveNfe.Chave).OrderBy(x => x).ToArray();

            Controle<TextBox>(nfe, "txtPorChave").Text = chaves[1];
            Rodar(() => nfe.Pesquisar());
            var porChave = chavesNaGrade();
            // Emptied so the status search that follows does not also carry the key typed for the
            // first search.
            Controle<TextBox>(nfe, "txtPorChave").Text = "";
            // Status value 100 is expected to return the two summaries without XML, chaves[0] and
            // chaves[1].
            Controle<ComboBox>(nfe, "cmbPorStatus").SelectedValue = 100;
            Rodar(() => nfe.Pesquisar());
            var semXml = chavesNaGrade();
            Controle<ComboBox>(nfe, "cmbPorStatus").SelectedValue = (int)EStatusNfe.Verificada;
            // A window from one to two days after emissao excludes every note, since all were
            // issued at emissao, so the grid must end empty even with status Verificada selected.
            Controle<DateTimePicker>(nfe, "dtEmissaoInicial").Value = emissao.AddDays(1);
            Controle<DateTimePicker>(nfe, "dtEmissaoFinal").Value = emissao.AddDays(2);
            Rodar(() => nfe.Pesquisar());

            Assert.Equal(new[] { chaves[1] }, porChave);
            Assert.Equal(chaves.Take(2).OrderBy(x => x), semXml);
            Assert.Empty(chavesNaGrade());
        }

        [Fact]
        public async Task NfeAutomatico_SincronizaDaCienciaEIntegraAEscritaFiscalNoFirebird()
        {
            // Held for the whole test and disposed in finally, even when an assert fails.
            var contabil = new ContabilTests();
            try
            {
                // automatico turns on the automatic flags of NovaEmpresa's configuration, and 77
                // links the company to accounting company 77, the EmpresaId expected below.
                var (empresa, chaves) = await EmpresaComNotas(automatico: true, contabilEmpresaId: 77);
                var nfe = Abrir<FrmManifestacaoNfe>(empresa);

                // Iniciar without arguments runs the automatic path, which must raise no dialog at
                // all.
                var dialogos = Rodar(() => nfe.Iniciar());

                Assert.Empty(dialogos);
                Assert.Equal(EStatusNfe.CienciaOk, (await Recarregar(empresa, chaves[0])).Status);
                Assert.Equal(EStatusNfe.CienciaOk, (await Recarregar(empresa, chaves[1])).Status);
                // The full note chaves[2] is read back from the accounting repository: ValorNf
                // 987.65 is NfeProc's vNF, the recipient is the company's own CNPJ, and the type
                // is Saida.
                var integrada = StartUnity.container.Resolve<INfeBuscaManifestoRepository>().ObterPorChave(chaves[2]);
                Assert.Equal(new object[] { 77, 987.65m, empresa.Documento.Numero, ETipoOperacaoNfe.Saida }, new object[] { integrada.EmpresaId, integrada.ValorNf, integrada.DocumentoDestinatario.Numero, integrada.TipoNfe });
                // The run's log beside the program: its start and end for the company, then (it is the newest company) the closing line.
                var log = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log.txt"));
                var nome = $"Empresa NF-e CT-e - {empresa.Documento.NumeroFormatado}";
                // Matches a line of two-two-four digit date and time, then "NF-e INICIO" and the
                // company name built from NumeroFormatado.
                Assert.Contains(log, x => System.Text.RegularExpressions.Regex.IsMatch(x, @"^\d{2}/\d{2}/\d{4} \d{2}:\d{2}:\d{2} NF-e INICIO " + nome + "$"));
                // The line right after this company's FIM line must be all dashes; First throws if
                // the FIM line is missing or is the last line.
                Assert.Matches("^-+$", log.SkipWhile(x => !x.EndsWith(" NF-e FIM " + nome)).Skip(1).First());
            }
            finally
            {
                contabil.Dispose();
            }
        }

        [Fact]
        public async Task CteSincronizar_GuardaTodosOsLotesDacteVisualizarXmlEEtiqueta()
        {
            var empresa = await NovaEmpresa();
            // NSUs 1 to 51, each with a new CT-e key; Escrever returns the key from the Id
            // attribute, so chaves keeps NSU order, with chaves[0] at NSU 1.
            var chaves = Enumerable.Range(1, 51).Select(nsu => Escrever(empresa, nsu, CteProc(Dados.Chave("57")))).ToList();
            var cte = Abrir<FrmManifestacaoCte>(empresa);

            var dialogos = Rodar(() => cte.Sincronizar(empresa, ETipoVerificacao.Manual));
            // One row ticked by a click on its box, and its DACTE; the DACTE of the double-clicked row; the row menu's export.
            Clicar(cte, "col_selecao", chaves[7]);
            // Commits the checkbox edit so the DACTE button sees chaves[7] ticked.
            Controle<DataGridView>(cte, "dgv").EndEdit();
            Rodar(() => Controle<Button>(cte, "btnDanfe").PerformClick());
            // The double-click goes through OnCellDoubleClick on col_chave and produces the DACTE
            // of chaves[6].
            Clicar(cte, "col_chave", chaves[6], "OnCellDoubleClick");
            Linha(cte, chaves[9]);
            // Set before the export menu so Responder answers the folder dialog with it; a fresh
            // GUID-named folder means the single-file assert sees only this export.
            pastaAEscolher = Path.Combine(Path.GetTempPath(), "exportar-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pastaAEscolher);
            Rodar(() => Menu(cte, "ContextMenuexportarXml"));
            var visualizar = Clicar(cte, "col_visualizar_xml", chaves[7]);
            var etiqueta = await NovaEtiqueta();
            Clicar(cte, "col_etiqueta", chaves[8]);

            Assert.Equal(new[] { "Sincronizado com sucesso!" }, dialogos);
            // UltimoNsuCte reaches 51, the last NSU written, and every key is stored for the day
            // of emissao.
            Assert.Equal(51, (await empresas.ObterPorId(empresa.Id)).Configuracao.UltimoNsuCte);
            var servico = StartUnity.container.Resolve<ICteResumidoService>();
            var guardados = (await servico.ObterPorEmpresaEPeriodoComXml(empresa.Id, emissao.Date, emissao.Date)).ToList();
            Assert.Equal(chaves.OrderBy(x => x), guardados.Select(x => x.ChaveCte.Chave).OrderBy(x => x));
            // Only the ticked chaves[7] and the double-clicked chaves[6] may have a PDF beside
            // their XML.
            var dactes = guardados.Where(x => File.Exists(Path.ChangeExtension(x.CaminhoXml, ".pdf"))).Select(x => x.ChaveCte.Chave);
            Assert.Equal(new[] { chaves[6], chaves[7] }.OrderBy(x => x), dactes.OrderBy(x => x));
            var dacte = File.ReadAllText(Path.ChangeExtension(guardados.Single(x => x.ChaveCte.Chave == chaves[7]).CaminhoXml, ".pdf"));
            Assert.StartsWith("%PDF", dacte);
            Assert.Contains(chaves[7], dacte);
            // The export writes into a Cte subfolder and holds only chaves[9], the row made
            // current before the menu click.
            Assert.Equal(new[] { "Cte" + chaves[9] + ".xml" }, Directory.GetFiles(Path.Combine(pastaAEscolher, "Cte")).Select(Path.GetFileName));
            Assert.StartsWith("FrmVisualizarXml <cteProc", Assert.Single(visualizar));
            Assert.Equal(etiqueta.Id, guardados.Single(x => x.ChaveCte.Chave == chaves[8]).EtiquetaDfeId);
        }

        [Fact]
        public async Task NfeECte_CadaSincronizacaoGuardaSeuNsuSemVoltarODaOutra()
        {
            var (empresa, _) = await EmpresaComNotas();
            // A CT-e at NSU 5 alongside the NF-e NSUs 1 to 4, so the two counters end at different
            // values.
            Escrever(empresa, 5, CteProc(Dados.Chave("57")));
            var nfe = Abrir<FrmManifestacaoNfe>(empresa);
            var cte = Abrir<FrmManifestacaoCte>(empresa);

            // Each page syncs the company as its own list holds it, loaded when the page opened.
            Rodar(() => nfe.Sincronizar((Empresa)Controle<ComboBox>(nfe, "cmbEmpresa").SelectedItem, ETipoVerificacao.Manual));
            Rodar(() => cte.Sincronizar((Empresa)Controle<ComboBox>(cte, "cmbEmpresa").SelectedItem, ETipoVerificacao.Manual));

            // The company is then edited and saved from FrmMain, whose list was also loaded before the syncs.
            var principal = frm.Controls.Find("cmbEmpresa", true).OfType<ComboBox>().Single(x => x.FindForm() == frm);
            principal.SelectedItem = principal.Items.Cast<Empresa>().Single(x => x.Id == empresa.Id);
            // The Alterar click opens FrmEmpresaCadastro, which Responder saves; the predicate
            // waits until no such form is open.
            Rodar(() => Controle<Button>(frm, "btnEmpresaAlterar").PerformClick(), _ => !Application.OpenForms.OfType<FrmEmpresaCadastro>().Any());

            var configuracao = (await empresas.ObterPorId(empresa.Id)).Configuracao;
            // Saving from FrmMain's earlier copy must keep NF-e at 4 and CT-e at 5 and not write
            // back older values.
            Assert.Equal(new long[] { 4, 5 }, new[] { configuracao.UltimoNsuNfe, configuracao.UltimoNsuCte });
        }

        [Fact]
        public async Task NfeSincronizar_ErroAoGuardarOLoteAvisaENaoAvancaONsu()
        {
            // The company integrates with accounting, whose database is not there.
            var (empresa, _) = await EmpresaComNotas(contabilEmpresaId: 77);
            // Points ConfigFile.Config at a .fdb file that is never created, so the accounting
            // database is not there when the batch for this integrated company is stored.
            ConfigFile.Config = new Config { CaminhoContabilBd = Path.Combine(Path.GetTempPath(), "sem-banco-" + Guid.NewGuid().ToString("N") + ".fdb") };
            var nfe = Abrir<FrmManifestacaoNfe>(empresa);

            var dialogos = Rodar(() => nfe.Sincronizar(empresa, ETipoVerificacao.Manual));

            Assert.DoesNotContain("Sincronizado com sucesso!", dialogos);
            // The NSU does not move past a batch that failed to store.
            Assert.Equal(0, (await empresas.ObterPorId(empresa.Id)).Configuracao.UltimoNsuNfe);
        }

        [Fact]
        public async Task GradesVazias_CopiarChaveEDuploCliqueNoCabecalhoSoAvisam()
        {
            var empresa = await NovaEmpresa();
            var nfe = Abrir<FrmManifestacaoNfe>(empresa);
            var cte = Abrir<FrmManifestacaoCte>(empresa);

            // With no rows, the copy-key menu item must only warn.
            var copiar = Rodar(() => Menu(nfe, "copiarChaveToolStripMenuItem"));
            // Windows raises CellDoubleClick for a header with row -1; Mono's grid does not, so the page's handler is called as it would be.
            var duploClique = Rodar(() => cte.GetType().GetMethod("Dgv_CellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(cte, new object[] { Controle<DataGridView>(cte, "dgv"), new DataGridViewCellEventArgs(0, -1) }));

            Assert.Equal(new[] { "Nenhuma linha foi selecionada" }, copiar);
            Assert.Equal(new[] { "Nenhuma linha foi selecionada" }, duploClique);
        }

        [Fact]
        public async Task Erros_LicencaExpiradaNadaAconteceSemDocumentosAvisaEIntervaloDe70Minutos()
        {
            var empresa = await NovaEmpresa();
            var nfe = Abrir<FrmManifestacaoNfe>(empresa);
            // FrmMain.SISTEMA_EXPIRADO is static; it is saved here and restored in finally so
            // later tests in the collection see the earlier value.
            var expirado = FrmMain.SISTEMA_EXPIRADO;
            List<string> expirada;
            try
            {
                FrmMain.SISTEMA_EXPIRADO = true;
                expirada = Rodar(() => nfe.Iniciar(ETipoVerificacao.Manual));
            }
            finally
            {
                FrmMain.SISTEMA_EXPIRADO = expirado;
            }
            // No document was written for this company, so the sync reports none and leaves
            // UltimoNsuNfe at 0.
            var semDocumentos = Rodar(() => nfe.Sincronizar(empresa, ETipoVerificacao.Manual));
            // Starts true so the assert below shows ValidarAntesDeSincronizar itself returned
            // false, right after the sync above.
            var liberado = true;
            var intervalo = Rodar(async () => liberado = await nfe.ValidarAntesDeSincronizar(empresa, ETipoVerificacao.Manual));

            Assert.Equal(new[] { "Sistema Expirado, não é possível sincronizar" }, expirada);
            Assert.Equal("Nenhum documento localizado", semDocumentos.First());
            Assert.Equal(0, (await empresas.ObterPorId(empresa.Id)).Configuracao.UltimoNsuNfe);
            Assert.False(liberado);
            Assert.StartsWith("Segundo Nota Técnica 2014/002", Assert.Single(intervalo));
        }

        private async Task<Empresa> NovaEmpresa(bool automatico = false, int contabilEmpresaId = 0)
        {
            // automatico is passed to three of the configuration's flags; the environment is
            // Homologacao, matching the tpAmb 2 written into the generated XML.
            var configuracao = EmpresaConfiguracao.Factory.Create(automatico, automatico, false, ETipoAmbiente.Homologacao, automatico, true, true, false, 0, 0, "", false, "", "");
            // Dados.Cnpj gives each test its own company number, which also names its SefazLocal
            // folder; the A1 certificate is dated a year ahead.
            var empresa = Empresa.Factory.Create(Dados.Cnpj(), "Empresa NF-e CT-e", "SP", "1234", "", "senha", ETipoCertificado.A1, DateTime.Now.AddYears(1), configuracao);
            // 0 means no accounting integration.
            if (contabilEmpresaId != 0)
                empresa.DefinirIntegracaoContabil(contabilEmpresaId, true);
            // The company Adicionar returns is the one used afterwards, since every lookup reads
            // its Id.
            return await empresas.Adicionar(empresa);
        }

        /// <summary>A new tag, the one the tag picker is answered with.</summary>
        private async Task<EtiquetaDfe> NovaEtiqueta()
        {
            var etiquetas = StartUnity.container.Resolve<IEtiquetaDfeRepository>();
            // The 8-character GUID suffix keeps the name distinct across tests sharing the
            // database.
            var etiqueta = EtiquetaDfe.Factory.Create("Conferir " + Guid.NewGuid().ToString("N").Substring(0, 8), "", "");
            etiquetas.Adicionar(etiqueta);
            // Committed before returning so the tag is in the database when the picker lists it.
            await etiquetas.UnitOfWork.Commit();
            return etiquetaAEscolher = etiqueta;
        }

        /// <summary>Two summaries, the full NF-e of a third key and a correction letter on it, NSUs 1 to 4.</summary>
        private async Task<(Empresa, string[])> EmpresaComNotas(bool automatico = false, int contabilEmpresaId = 0)
        {
            var empresa = await NovaEmpresa(automatico, contabilEmpresaId);
            var chaves = new[] { Dados.Chave("55"), Dados.Chave("55"), Dados.Chave("55") };
            // Each summary's CNPJ is characters 6 to 19 of its key, where the access key carries
            // the issuer's CNPJ; 150.75 and 20.00 are the values the tests read back.
            Escrever(empresa, 1, $"<resNFe versao=\"1.01\" xmlns=\"{NsNfe}\"><chNFe>{chaves[0]}</chNFe><CNPJ>{chaves[0].Substring(6, 14)}</CNPJ><xNome>Fornecedor A</xNome><IE>111</IE><dhEmi>{Dh(emissao)}</dhEmi><vNF>150.75</vNF><cSitNFe>1</cSitNFe></resNFe>");
            Escrever(empresa, 2, $"<resNFe versao=\"1.01\" xmlns=\"{NsNfe}\"><chNFe>{chaves[1]}</chNFe><CNPJ>{chaves[1].Substring(6, 14)}</CNPJ><xNome>Fornecedor B</xNome><IE>222</IE><dhEmi>{Dh(emissao)}</dhEmi><vNF>20.00</vNF><cSitNFe>1</cSitNFe></resNFe>");
            Escrever(empresa, 3, NfeProc(chaves[2], empresa));
            // The event names chaves[2], so it attaches to the full NF-e stored at NSU 3.
            Escrever(empresa, 4, $"<procEventoNFe versao=\"1.00\" xmlns=\"{NsNfe}\"><retEvento versao=\"1.00\"><infEvento><tpAmb>2</tpAmb><cStat>135</cStat><xMotivo>Evento registrado</xMotivo><chNFe>{chaves[2]}</chNFe><tpEvento>110110</tpEvento><xEvento>Carta de Correcao</xEvento><nSeqEvento>1</nSeqEvento><dhRegEvento>{Dh(emissao)}</dhRegEvento><nProt>135000000000009</nProt></infEvento></retEvento></procEventoNFe>");
            return (empresa, chaves);
        }

        /// <summary>An authorised NF-e to the company, naming no carrier.</summary>
        private string NfeProc(string chave, Empresa empresa) =>
            $"<nfeProc versao=\"4.00\" xmlns=\"{NsNfe}\"><NFe><infNFe versao=\"4.00\" Id=\"NFe{chave}\"><ide><mod>55</mod><serie>1</serie><nNF>{chave.Substring(25, 9)}</nNF><dhEmi>{Dh(emissao)}</dhEmi><tpNF>1</tpNF><tpEmis>1</tpEmis><tpAmb>2</tpAmb></ide>" +
            $"<emit><CNPJ>{chave.Substring(6, 14)}</CNPJ><xNome>Fornecedor C</xNome><IE>333</IE></emit><dest><CNPJ>{empresa.Documento.Numero}</CNPJ><xNome>{empresa.Nome}</xNome></dest><total><ICMSTot><vNF>987.65</vNF></ICMSTot></total><transp /></infNFe></NFe>" +
            $"<protNFe versao=\"4.00\"><infProt><tpAmb>2</tpAmb><chNFe>{chave}</chNFe><dhRecbto>{Dh(emissao)}</dhRecbto><nProt>135000000000001</nProt><cStat>100</cStat><xMotivo>Autorizado o uso da NF-e</xMotivo></infProt></protNFe></nfeProc>";

        /// <summary>
        /// Builds an authorised CT-e from the key, as NfeProc does for an NF-e: the issuer CNPJ is
        /// characters 6 to 19, nCT is characters 25 to 33, the total is 120.00, and there is no
        /// recipient.
        /// </summary>
        private string CteProc(string chave) =>
            $"<cteProc versao=\"4.00\" xmlns=\"{NsCte}\"><CTe><infCte versao=\"4.00\" Id=\"CTe{chave}\"><ide><mod>57</mod><serie>1</serie><nCT>{chave.Substring(25, 9)}</nCT><dhEmi>{Dh(emissao)}</dhEmi><tpAmb>2</tpAmb><tpCTe>0</tpCTe></ide>" +
            $"<emit><CNPJ>{chave.Substring(6, 14)}</CNPJ><IE>444</IE><xNome>Transportadora</xNome></emit><vPrest><vTPrest>120.00</vTPrest></vPrest></infCte></CTe>" +
            $"<protCTe versao=\"4.00\"><infProt><tpAmb>2</tpAmb><chCTe>{chave}</chCTe><dhRecbto>{Dh(emissao)}</dhRecbto><nProt>135000000000100</nProt><cStat>100</cStat><xMotivo>Autorizado</xMotivo></infProt></protCTe></cteProc>";

        /// <summary>
        /// Gives yyyy-MM-ddTHH:mm:ss followed by the local UTC offset as ±hh:mm; InvariantCulture
        /// keeps the separators fixed whatever the machine's culture.
        /// </summary>
        private static string Dh(DateTime data) => data.ToString("yyyy-MM-ddTHH:mm:sszzz", System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>Puts a document in the stand-in's folder for the company, named by its NSU; returns its key.</summary>
        private static string Escrever(Empresa empresa, int nsu, string xml)
        {
            // One folder per company number under SefazLocal in the test output folder, created if
            // absent.
            var pasta = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SefazLocal", empresa.Documento.Numero);
            Directory.CreateDirectory(pasta);
            // The file name is the NSU padded to 15 digits, so NSU 5 becomes 000000000000005.xml;
            // writing the same NSU again overwrites the file.
            File.WriteAllText(Path.Combine(pasta, nsu.ToString("D15") + ".xml"), xml);
            // Only nfeProc and cteProc carry an Id attribute; for resNFe and procEventoNFe the
            // match fails and null is returned, which EmpresaComNotas ignores.
            var id = System.Text.RegularExpressions.Regex.Match(xml, "Id=\"(NFe|CTe)(\\d{44})\"");
            return id.Success ? id.Groups[2].Value : null;
        }

        /// <summary>FrmMain as the program opens it (once a test), and its page of type T showing the company.</summary>
        private T Abrir<T>(Empresa empresa) where T : Form
        {
            // xUnit builds a new instance per fact, so FrmMain is created once per test and reused
            // when the test opens a second page.
            if (frm == null)
            {
                frm = new FrmMain();
                // Load checks the licence (the seeded demonstration account is in its trial) and starts the timers.
                Rodar(() => frm.Show(), _ => frm.Controls.Find("lblQtdCte", true).Single().Text != "");
            }
            // Pagina<T> comes from the statically imported Telas.
            var pagina = Pagina<T>(frm);
            var combo = Controle<ComboBox>(pagina, "cmbEmpresa");
            // The selection runs inside Rodar so any dialog the page raises on the change is
            // answered; Single throws if the company is not in the page's list.
            Rodar(() => combo.SelectedItem = combo.Items.Cast<Empresa>().Single(x => x.Id == empresa.Id));
            return pagina;
        }

        /// <summary>
        /// Two reads: by key for the Id, then by Id for the record whose Status, Xml and Eventos
        /// the tests inspect; it throws if the key was never stored.
        /// </summary>
        private async Task<NfeResumida> Recarregar(Empresa empresa, string chave) =>
            await nfes.ObterPorId((await nfes.ObterPorChaveEmpresaId(chave, empresa.Id)).Id);

        private static void Linha(Form pagina, string chave)
        {
            var grade = Controle<DataGridView>(pagina, "dgv");
            // First throws if no row has the key; setting a cell in col_situacao makes that row
            // CurrentRow for the menus and for Clicar.
            var linha = grade.Rows.Cast<DataGridViewRow>().First(x => x.Cells["col_chave"].Value.ToString() == chave);
            grade.CurrentCell = linha.Cells["col_situacao"];
        }

        /// <summary>
        /// Searches only the grid context menu's top-level items, and Single throws if the name is
        /// missing or duplicated; the click acts on the current row.
        /// </summary>
        private static void Menu(Form pagina, string item) =>
            Controle<DataGridView>(pagina, "dgv").ContextMenuStrip.Items.Find(item, false).Single().PerformClick();

        private void Manifestar(FrmManifestacaoNfe nfe, string chave, string item)
        {
            // Selecting the row runs outside Rodar; only the menu click runs inside it, so its
            // dialogs are answered and returned.
            Linha(nfe, chave);
            Rodar(() => Menu(nfe, item));
        }

        /// <summary>A click (or another cell event) on the grid's cell of the key's row.</summary>
        private List<string> Clicar(Form pagina, string coluna, string chave, string evento = "OnCellContentClick")
        {
            Linha(pagina, chave);
            var grade = Controle<DataGridView>(pagina, "dgv");
            // Moves the current cell to the target column on the same row, so a handler that reads
            // CurrentCell sees the clicked cell.
            grade.CurrentCell = grade.CurrentRow.Cells[coluna];
            var celula = new DataGridViewCellEventArgs(grade.Columns[coluna].Index, grade.CurrentRow.Index);
            // DataGridView's protected On... methods raise the matching event, so invoking one by
            // name through reflection reaches the page's handler as a real click would; the
            // dialogs it raises are returned.
            return Rodar(() => typeof(DataGridView).GetMethod(evento, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grade, new object[] { celula }));
        }

        /// <summary>
        /// Both overloads pass Responder to Telas.Rodar, with pronto as an optional wait condition
        /// over the dialog list.
        /// </summary>
        private List<string> Rodar(Action acao, Func<List<string>, bool> pronto = null) => Telas.Rodar(acao, pronto, Responder);

        private List<string> Rodar(Func<Task> acao, Func<List<string>, bool> pronto = null) => Telas.Rodar(acao, pronto, Responder);

        /// <summary>Answers the tag picker by choosing the test's tag, the folder dialog with the test's folder, and saves the company screen.</summary>
        private bool Responder(Form form)
        {
            // A folder dialog is recognised by a non-public owner field holding a
            // FolderBrowserDialog; SelectedPath is set before OK so the page reads pastaAEscolher.
            if (form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) is FolderBrowserDialog pastas)
            {
                pastas.SelectedPath = pastaAEscolher;
                form.Controls.OfType<Button>().Single(x => x.Text == "OK").PerformClick();
                return true;
            }
            if (form is FrmEmpresaCadastro)
            {
                Controle<Button>(form, "btnSalvar").PerformClick();
                return true;
            }
            // Any other form gets false and is not answered here.
            if (!(form is FrmEtiquetaDfeSelecionar))
                return false;
            var lista = Controle<ListBox>(form, "lstEtiquetas");
            // Single throws if the test's tag is not listed, as when NovaEtiqueta was not called
            // first.
            lista.SelectedItem = lista.Items.Cast<EtiquetaDfe>().Single(x => x.Id == etiquetaAEscolher.Id);
            Controle<Button>(form, "btnSelecionar").PerformClick();
            return true;
        }
    }
}
