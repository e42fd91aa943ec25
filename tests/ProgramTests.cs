/*
 * Tests the program's startup and licence rules. One test starts the program, shows the main form
 * under a Windows Forms synchronization context, and checks its pages, its expiry flag and its
 * NF-e count label. The other checks that a registered account with no registration row counts as
 * expired.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Unity;
using Xunit;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Forms;

namespace Zenroren.Tests
{
    /// <summary>
    /// The main program: Program's start on the SQLite files of the test output folder, FrmMain and
    /// its licence and log rules.
    /// </summary>
    [CollectionDefinition("Programa", DisableParallelization = true)]
    public class ProgramaCollection { }

    /// <summary>
    /// The "Programa" collection disables parallelization, so these tests do not run alongside
    /// other collections.
    /// </summary>
    [Collection("Programa")]
    public class ProgramTests
    {
        [Fact]
        public async Task Inicio_AbreFrmMainComAsPaginasNfeECteDoBanco()
        {
            var contextoAnterior = SynchronizationContext.Current;
            // Awaits in the form's handlers resume through this context, so DoEvents on this
            // thread can run them; the finally block puts the previous context back.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                Program.Iniciar();

                using (var frm = new FrmMain())
                {
                    frm.Show();
                    // Pumps the message queue so the work queued by Show runs before the controls
                    // are read.
                    Application.DoEvents();

                    var conteudo = frm.Controls.Find("pnlConteudo", true).Single();
                    Assert.IsType<FrmManifestacaoNfe>(conteudo.Controls[0]);
                    Assert.Single(conteudo.Controls.OfType<FrmManifestacaoCte>());
                    Assert.False(FrmMain.SISTEMA_EXPIRADO);

                    // The expected count comes from the container that Program.Iniciar set up, so
                    // the test follows whatever the database holds.
                    var qtdeNfe = await StartUnity.container.Resolve<INfeResumidaService>().QtdeNfe();
                    Assert.Equal($"NF-e: {qtdeNfe}", frm.Controls.Find("lblQtdNfe", true).Single().Text);
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(contextoAnterior);
            }
        }

        [Fact]
        public async Task Licenca_ContaRegistradaSemRegistroExpira()
        {
            var container = Dados.Container();
            var conta = (await container.Resolve<IContaUsuarioRepository>().ObterTodos()).First();

            // A registered account whose registration row is missing (LicencaTests covers the trial's days).
            conta.Registrar(23, 5, 0, 0, "Cliente Teste");
            Assert.True(FrmMain.EstaExpirado(conta, null));
        }
    }
}
