/*
 * Runs the main window. It resolves the services from the Unity container, docks the NF-e and CT-e
 * manifestation pages into the content panel and fills the company list. On load it checks the
 * license, shows the NF-e and CT-e counts, and starts three timers that drive automatic NF-e sync,
 * CT-e sync and e-mail sending. The license result is kept in static fields that the NF-e page
 * reads before it syncs, so VerificarLicenca runs before the timers start. After a company is
 * added or edited in a dialog, AtualizarEmpresas refreshes the company lists of this window and
 * both pages.
 */
using ClProtecaoZenroren;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using Zenroren.MDFe.Forms.ApplicationsObjects;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Unity;

namespace Zenroren.MDFe.Forms
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Starts true, so nothing syncs until VerificarLicenca has set the real state. The NF-e
        /// page's Iniciar reads it before each run.
        /// </summary>
        public static bool SISTEMA_EXPIRADO = true;
        /// <summary>
        /// Reference date for the demonstration period in EstaExpirado. VerificarLicenca sets it to
        /// online time when it can, and to the local clock otherwise.
        /// </summary>
        public static DateTime dataAtual = DateTime.Now;

        private readonly IEmpresaService _empresaService;
        private readonly INfeResumidaService _nfeResumidaService;
        private readonly ICteResumidoService _cteResumidoService;
        private readonly IConfiguracaoGeralServico _configuracaoGeralServico;
        private readonly IEnvioEmailXmlService _envioEmailXmlService;
        private readonly IEnvioEmailPDFPGDASService _envioEmailPDFPGDASService;
        private readonly IContaUsuarioRepository _contaUsuarioRepository;
        private readonly IRegistroRepository _registroRepository;
        private FrmManifestacaoNfe _frmManifestacaoNfe;
        private FrmManifestacaoCte _frmManifestacaoCte;

        public FrmMain()
        {
            _empresaService = StartUnity.container.Resolve<IEmpresaService>();
            _nfeResumidaService = StartUnity.container.Resolve<INfeResumidaService>();
            _cteResumidoService = StartUnity.container.Resolve<ICteResumidoService>();
            _configuracaoGeralServico = StartUnity.container.Resolve<IConfiguracaoGeralServico>();
            _envioEmailXmlService = StartUnity.container.Resolve<IEnvioEmailXmlService>();
            _envioEmailPDFPGDASService = StartUnity.container.Resolve<IEnvioEmailPDFPGDASService>();
            _contaUsuarioRepository = StartUnity.container.Resolve<IContaUsuarioRepository>();
            _registroRepository = StartUnity.container.Resolve<IRegistroRepository>();

            InitializeComponent();

            // Both pages receive this form. BringToFront makes the NF-e page the visible one,
            // whatever order they were added in.
            _frmManifestacaoNfe = new FrmManifestacaoNfe(this);
            _frmManifestacaoCte = new FrmManifestacaoCte(this);
            AdicionarPagina(_frmManifestacaoCte);
            AdicionarPagina(_frmManifestacaoNfe);
            _frmManifestacaoNfe.BringToFront();
            PreencherEmpresas();
        }

        /// <summary>
        /// A demonstration account (RevendaId or ClienteId 0) expires once the 15 days counted from
        /// its DataCadastro are over. A registered one is expired when its code is past its month,
        /// cannot be read, or does not belong to the account.
        /// </summary>
        public static bool EstaExpirado(ContaUsuario conta, Registro registro)
        {
            if (conta == null)
                return true;

            if (conta.RevendaId == 0 || conta.ClienteId == 0)
                return 15 - (dataAtual.Date - conta.DataCadastro.Date).Days <= 0;

            try
            {
                if (registro == null || registro.EstaExplirado())
                    return true;

                // A decryption failure, a code of six characters or fewer, or a non-numeric tail
                // throws into the catch and counts as expired.
                var registroDescriptografado = Protecao.decriptaZenroren(registro.NumeroRegistro);
                // The first six characters of the decrypted code are skipped. The rest must equal
                // the ID computed from the account's reseller, client and registration name.
                return Protecao.geraID(conta.RevendaId, conta.ClienteId, conta.NomeRegistro, "EldeVex") != int.Parse(registroDescriptografado.Substring(6));
            }
            catch
            {
                return true;
            }
        }

        public async Task VerificarLicenca()
        {
            try
            {
                // If the online time cannot be read, the local clock is used so the check still
                // completes.
                dataAtual = new DateTimeOnline().DateTime;
            }
            catch
            {
                dataAtual = DateTime.Now;
            }

            // Only the first stored account is checked. With no account, EstaExpirado returns
            // true.
            var conta = (await _contaUsuarioRepository.ObterTodos()).FirstOrDefault();
            SISTEMA_EXPIRADO = EstaExpirado(conta, await _registroRepository.ObterRegistro());
        }

        /// <summary>
        /// Log of the automatic runs: one line per call in Log.txt beside the program; finalizar
        /// writes the line that closes a run.
        /// </summary>
        public static void ArquivoLog(string modulo, string texto, bool finalizar = false)
        {
            // A closing line is 60 dashes with no timestamp. Other lines hold the day/month/year
            // time, the module and the text, separated by spaces.
            var linha = finalizar ? new string('-', 60) : $"{DateTime.Now:dd/MM/yyyy HH:mm:ss} {modulo} {texto}";
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log.txt"), linha + Environment.NewLine);
        }

        /// <summary>
        /// Because this is async void, each label is filled as its count arrives, and callers such
        /// as FrmMain_Load continue without waiting.
        /// </summary>
        public async void VisualizarInfo()
        {
            lblQtdNfe.Text = $"NF-e: {await _nfeResumidaService.QtdeNfe()}";
            lblQtdCte.Text = $"CT-e: {await _cteResumidoService.QtdeCte()}";
        }

        private void AdicionarPagina(Form pagina)
        {
            // TopLevel must be false before a form can be added as a child control. Fill makes the
            // page cover the panel.
            pagina.TopLevel = false;
            pagina.Dock = DockStyle.Fill;
            pnlConteudo.Controls.Add(pagina);
            pagina.Show();
        }

        public void PreencherEmpresas()
        {
            cmbEmpresa.DisplayMember = "ToString";
            // Blocks on the query and replaces the combo's items and selection on every call.
            cmbEmpresa.DataSource = _empresaService.ObterTodos().Result.ToList();
        }

        private void AtualizarEmpresas()
        {
            // Each page keeps its own company combo, so all three lists are reloaded after a
            // company changes.
            PreencherEmpresas();
            _frmManifestacaoNfe.PreencherEmpresas();
            _frmManifestacaoCte.PreencherEmpresas();
        }

        private async void FrmMain_Load(object sender, EventArgs e)
        {
            await VerificarLicenca();
            VisualizarInfo();

            // The message can open the registration screen: the state is read again after it.
            if (SISTEMA_EXPIRADO)
            {
                using (var frm = new FrmMensagemExpirando())
                    frm.ShowDialog(this);
                await VerificarLicenca();
            }

            // The timers start even when the system is expired. The NF-e page's Iniciar then
            // refuses to sync.
            timerNfe.Start();
            timerCte.Start();
            timerEmail.Start();
            // The monthly e-mail is checked at start too, not only when the first hour is over.
            TimerEmail_Tick(timerEmail, EventArgs.Empty);
        }

        private void BtnNfe_Click(object sender, EventArgs e)
        {
            _frmManifestacaoNfe.BringToFront();
        }

        private void BtnCte_Click(object sender, EventArgs e)
        {
            _frmManifestacaoCte.BringToFront();
        }

        private void BtnEmpresaNova_Click(object sender, EventArgs e)
        {
            // The dialogs are disposed at once: under Mono a form left to the finalizer can crash the
            // program while it detaches the message boxes it owned.
            using (var frm = new FrmEmpresaCadastro(null))
                frm.ShowDialog(this);
            AtualizarEmpresas();
        }

        private async void BtnEmpresaAlterar_Click(object sender, EventArgs e)
        {
            if (cmbEmpresa.SelectedItem == null)
            {
                MensagemTelaWindowsForms.Alerta("Selecione uma empresa");
                return;
            }

            // The stored company, not the list's copy: a sync since the list was filled has moved its NSU.
            using (var frm = new FrmEmpresaCadastro(await _empresaService.ObterPorId(((Empresa)cmbEmpresa.SelectedItem).Id)))
                frm.ShowDialog(this);
            AtualizarEmpresas();
        }

        private void BtnConfiguracao_Click(object sender, EventArgs e)
        {
            using (var frm = new FrmConfiguracaoGeralCadastro())
                frm.ShowDialog(this);
        }

        private void BtnEtiquetaNova_Click(object sender, EventArgs e)
        {
            using (var frm = new FrmEtiquetaDfeCadastro(null))
                frm.ShowDialog(this);
        }

        private void BtnEtiquetaAlterar_Click(object sender, EventArgs e)
        {
            // The edit form opens only when a label was chosen in the selection dialog.
            var frmEtiquetaDfeSelecionar = new FrmEtiquetaDfeSelecionar();
            frmEtiquetaDfeSelecionar.ShowDialog(this);

            if (frmEtiquetaDfeSelecionar.etiquetaDfe != null)
                using (var frm = new FrmEtiquetaDfeCadastro(frmEtiquetaDfeSelecionar.etiquetaDfe))
                    frm.ShowDialog(this);
        }

        private async void BtnRegistro_Click(object sender, EventArgs e)
        {
            using (var frm = new FrmReistroManual())
                frm.ShowDialog(this);
            // Registration may have changed the stored code, so the license state is read again.
            await VerificarLicenca();
        }

        private async void TimerNfe_Tick(object sender, EventArgs e)
        {
            // The timer stays stopped during the sync so a later tick cannot start a second run.
            // It restarts only when Iniciar completes.
            timerNfe.Stop();
            await _frmManifestacaoNfe.Iniciar();
            timerNfe.Start();
        }

        private void TimerCte_Tick(object sender, EventArgs e)
        {
            _frmManifestacaoCte.Iniciar();
        }

        private async void TimerEmail_Tick(object sender, EventArgs e)
        {
            var configuracaoGeral = (await _configuracaoGeralServico.ObterTodos()).FirstOrDefault();
            // With no general configuration, or with automatic e-mail off, the timer keeps running
            // and the check repeats on the next tick.
            if (configuracaoGeral == null || !configuracaoGeral.EmailEnvioAutomatico)
                return;

            // The timer is stopped while sending so ticks cannot overlap. An exception is written
            // to the log and the timer is restarted, so one failure does not stop later sends.
            timerEmail.Stop();
            try
            {
                await _envioEmailXmlService.EnviarMuitos(await _empresaService.ObterTodos(), true);
                // The stored DAS PDFs not sent yet.
                await _envioEmailPDFPGDASService.Enviar(null, true);
            }
            catch (Exception ex)
            {
                ArquivoLog("E-mail", ex.Message);
            }
            timerEmail.Start();
        }
    }
}
