/*
 * Checks how the licence state of account row 1 and the Registro table drives FrmMain's expiry
 * flag, the trial countdown, the expiry message and the refusal to synchronize. Each test writes
 * the rows with raw SQL through Dados.Sql and then reloads the entities tracked by the program's
 * shared context; otherwise the repositories would return what they read before.
 * FrmMain.SISTEMA_EXPIRADO and FrmMain.dataAtual are static. Dispose therefore rewrites the
 * demonstration account and recomputes the flag from it before the next test in the collection
 * runs.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Unity;
using Xunit;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using Zenroren.MDFe.Forms;
using static Zenroren.Tests.Telas;

namespace Zenroren.Tests
{
    /// <summary>
    /// The licence screens behind the checks, on the test output folder's database as Program's start
    /// joins it: the trial and its end, stored and typed codes that cannot be read or do not belong to the
    /// account, and the online registration the licence server's stand-in refuses. Each test sets the account
    /// in that database as it needs and Dispose puts the seeded demonstration account back.
    /// </summary>
    [Collection("Programa")]
    public class LicencaTests : IDisposable
    {
        /// <summary>
        /// The refusal text; each refused sync adds one entry with it to the dialogs Rodar returns.
        /// </summary>
        private const string MensagemExpirado = "Sistema Expirado, não é possível sincronizar";
        /// <summary>
        /// Kept as the raw database value, so Dispose writes back exactly what was read.
        /// </summary>
        private readonly object _dataCadastro;
        private readonly SynchronizationContext _contextoAnterior = SynchronizationContext.Current;

        public LicencaTests()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // The container is static and shared by the collection, so the program is started only
            // by the first test instance that finds the repository unregistered.
            if (!StartUnity.container.IsRegistered<IContaUsuarioRepository>())
                Program.Iniciar();
            // Read before any test changes the row.
            _dataCadastro = Dados.Sql("data.db", "SELECT DataCadastro FROM ContaUsuario WHERE Id = 1");
        }

        public void Dispose()
        {
            Conta(_dataCadastro, 0, 0, null);
            // Back to demonstration, with no stored code.
            Dados.Sql("data.db", "UPDATE Registro SET NumeroRegistro = NULL, Demostracao = 1");
            Recarregar();
            // The flag is static and a test may have left it true, so it is recomputed from the
            // restored rows with the program's own EstaExpirado.
            FrmMain.SISTEMA_EXPIRADO = FrmMain.EstaExpirado(
                StartUnity.container.Resolve<IContaUsuarioRepository>().ObterTodos().Result.First(),
                StartUnity.container.Resolve<IRegistroRepository>().ObterRegistro().Result);
            SynchronizationContext.SetSynchronizationContext(_contextoAnterior);
        }

        [Fact]
        public async Task Demonstracao_No14oDia_ContaOsDiasEPermiteSincronizar()
        {
            // Registered 14 days ago: day 14 of a trial that ends 15 days after registration,
            // which leaves the 1 day the label shows.
            Conta(DateTime.Now.AddDays(-14).ToString("yyyy-MM-dd HH:mm:ss"), 0, 0, null);
            // A stale value 30 days back, which the check must overwrite.
            FrmMain.dataAtual = DateTime.Now.AddDays(-30);

            using (var frm = new FrmMain())
            {
                await frm.VerificarLicenca();

                // dataAtual comes from the time stand-in at each check.
                Assert.InRange(FrmMain.dataAtual, DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
                Assert.False(FrmMain.SISTEMA_EXPIRADO);
                using (var registro = new FrmReistroManual())
                    Assert.Equal("1 dia(s) p/ terminar demostração ", Controle<Label>(registro, "lblDemoRestante").Text);

                // With no company chosen, past the licence gate the next one asks for a company, or for the internet.
                var nfe = Pagina<FrmManifestacaoNfe>(frm);
                var dialogos = Rodar(() =>
                {
                    Controle<ComboBox>(nfe, "cmbEmpresa").SelectedIndex = -1;
                    return nfe.Iniciar(ETipoVerificacao.Manual);
                });
                // The licence gate passed: no expiry message was raised at all.
                Assert.DoesNotContain(MensagemExpirado, dialogos);
                Assert.Contains(dialogos.Last(), new[] { "Selecione uma empresa", "Ops! Parece que está sem internet" });
            }
        }

        [Fact]
        public async Task Demonstracao_No15oDia_ExpiraMostraAMensagemERecusaSincronizar()
        {
            var cadastro = DateTime.Now.AddDays(-15);
            // 15 days back reaches the end date, cadastro plus 15 days, which the expiry label
            // shows.
            Conta(cadastro.ToString("yyyy-MM-dd HH:mm:ss"), 0, 0, null);

            using (var frm = new FrmMain())
            {
                await frm.VerificarLicenca();
                Assert.True(FrmMain.SISTEMA_EXPIRADO);

                using (var registro = new FrmReistroManual())
                    Assert.Equal("Expirado !", Controle<Label>(registro, "lblDemoRestante").Text);

                using (var mensagem = new FrmMensagemExpirando())
                {
                    // Shown and pumped, so the labels are filled before they are read.
                    mensagem.Show();
                    Application.DoEvents();
                    // The series is RevendaId-ClienteId, here 0-0 for the demonstration account.
                    Assert.Equal("Sua série: 0-0", Controle<Label>(mensagem, "lblSuaSerie").Text);
                    Assert.Equal($"Data Sistema: {DateTime.Now:dd/MM/yyyy}", Controle<Label>(mensagem, "lblDataSistema").Text);
                    Assert.Equal($"DataExpiração: {cadastro.AddDays(15):dd/MM/yyyy}", Controle<Label>(mensagem, "lblDataExpiracao").Text);

                    var botao = Controle<Button>(mensagem, "btnRegistroManual");
                    Assert.True(botao.Visible);
                    // OnKeyDown is protected, so F2 is raised through reflection on the form
                    // itself.
                    var teclaF2 = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
                    // The button and F2 each open the manual registration screen once.
                    Assert.Equal(new[] { "FrmReistroManual", "FrmReistroManual" },
                        Rodar(() => { botao.PerformClick(); teclaF2.Invoke(mensagem, new object[] { new KeyEventArgs(Keys.F2) }); }));
                }

                // The timers' automatic runs and the manual ones alike.
                var nfe = Pagina<FrmManifestacaoNfe>(frm);
                var cte = Pagina<FrmManifestacaoCte>(frm);
                // The automatic NFe run, the manual NFe run and the CTe run each raise the message
                // once; the CTe call is not awaited.
                Assert.Equal(new[] { MensagemExpirado, MensagemExpirado, MensagemExpirado },
                    Rodar(async () => { await nfe.Iniciar(); await nfe.Iniciar(ETipoVerificacao.Manual); cte.Iniciar(); }));
            }
        }

        [Fact]
        public async Task ContaRegistrada_CodigoIlegivelOuDeOutraConta_ExpiraEEInvalido()
        {
            // A registered account, series 7-3, whose stored code the program cannot read.
            Conta(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 7, 3, "Cliente Teste");
            Dados.Sql("data.db", "UPDATE Registro SET NumeroRegistro = 'codigo-ilegivel', Demostracao = 0");
            Recarregar();

            using (var frm = new FrmMain())
            {
                await frm.VerificarLicenca();
                Assert.True(FrmMain.SISTEMA_EXPIRADO);

                using (var mensagem = new FrmMensagemExpirando())
                {
                    Application.DoEvents();
                    Assert.Equal("Sua série: 7-3", Controle<Label>(mensagem, "lblSuaSerie").Text);
                    Assert.Equal("DataExpiração: registro inválido", Controle<Label>(mensagem, "lblDataExpiracao").Text);
                }

                using (var registro = new FrmReistroManual())
                {
                    registro.Show();
                    // The stored code is loaded into the box, and its expiry is shown as Inválido.
                    Assert.Equal("Inválido", Controle<Label>(registro, "lblDataExpiracao").Text);
                    Assert.Equal("codigo-ilegivel", Controle<TextBox>(registro, "txtRegistro").Text);

                    // A readable code whose month is far ahead, but made for no account like this one.
                    var verificar = Controle<Button>(registro, "btnVerificar");
                    // The stored code and the typed one are each refused with the same message,
                    // and the label stays Inválido.
                    Assert.Equal(new[] { "Registro Inválido", "Registro Inválido" },
                        Rodar(() => { verificar.PerformClick(); Controle<TextBox>(registro, "txtRegistro").Text = "ZZZZZZZZ"; verificar.PerformClick(); }));
                    Assert.Equal("Inválido", Controle<Label>(registro, "lblDataExpiracao").Text);
                }

                // Even when stored as the account's code, the typed value still leaves the system
                // expired.
                Dados.Sql("data.db", "UPDATE Registro SET NumeroRegistro = 'ZZZZZZZZ'");
                Recarregar();
                await frm.VerificarLicenca();
                Assert.True(FrmMain.SISTEMA_EXPIRADO);
            }
        }

        [Fact]
        public void RegistroOnline_RecusadoPeloServidor_ContaContinuaEmDemonstracao()
        {
            using (var registro = new FrmReistroManual())
            {
                registro.Show();
                // Series 23-5, while the account row itself is 0-0 at this point.
                Controle<NumericUpDown>(registro, "txtRevendaId").Value = 23;
                Controle<NumericUpDown>(registro, "txtClienteId").Value = 5;
                Controle<TextBox>(registro, "txtRegistro").Text = "ZZZZZZZZ";

                // Online, and by Salvar, which asks the server for series 23.
                var dialogos = Rodar(() =>
                {
                    Controle<Button>(registro, "btnRegistroOnline").PerformClick();
                    Controle<Button>(registro, "btnSalvar").PerformClick();
                }, d => d.Count >= 3);
                // Rodar stops once three dialogs have appeared: two failures of the online
                // registration, then the save confirmation.
                Assert.Equal(new[] { "Não foi possível obter o registro online!", "Não foi possível obter o registro online!", "Salvo com sucesso!" }, dialogos);
            }

            // The account keeps 0 and 0: neither the refused online registration nor Salvar stored
            // the typed series.
            var conta = StartUnity.container.Resolve<IContaUsuarioRepository>().ObterTodos().Result.First();
            Assert.Equal(0, conta.RevendaId);
            Assert.Equal(0, conta.ClienteId);
        }

        private static void Conta(object dataCadastro, int revendaId, int clienteId, string nomeRegistro)
        {
            // Parameters $p0 to $p3 are given in order; a null name goes as DBNull.Value, so the
            // column is set to NULL.
            Dados.Sql("data.db", "UPDATE ContaUsuario SET DataCadastro = $p0, RevendaId = $p1, ClienteId = $p2, NomeRegistro = $p3 WHERE Id = 1",
                dataCadastro, revendaId, clienteId, (object)nomeRegistro ?? DBNull.Value);
            // Reloaded at once, so the program sees the new row.
            Recarregar();
        }

        /// <summary>The program's shared context keeps the rows it read: they are read again after a change made here.</summary>
        private static void Recarregar()
        {
            var contexto = StartUnity.container.Resolve<Zenroren.MDFe.Data.AppContext>();
            // ToList takes a snapshot before reloading. Reload rereads each tracked ContaUsuario
            // or Registro from the database and drops any unsaved change to it.
            foreach (var entrada in contexto.ChangeTracker.Entries().Where(x => x.Entity is ContaUsuario || x.Entity is Registro).ToList())
                entrada.Reload();
        }
    }
}
