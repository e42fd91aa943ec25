/*
 * Edits the first stored general-settings record. The constructor resolves the settings service,
 * builds the form, fills the timeout and security-protocol lists, then loads the record into the
 * controls. Saving either builds a new record through the domain factory or reloads the stored one
 * and applies the edits. It then closes the form, or shows the validation notifications and keeps
 * it open. The folder buttons share one FolderBrowserDialog, and a checkbox reads and writes a Run
 * registry value named after the executable.
 */
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Forms.ApplicationsObjects;
using Zenroren.MDFe.Forms.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Microsoft.Win32;
using Unity;
using System.Threading.Tasks;
using Zenroren.MDFe.Domain.Models;

namespace Zenroren.MDFe.Forms
{
    public partial class FrmConfiguracaoGeralCadastro : Form
    {
        /// <summary>
        /// Resolved from the Unity container in the constructor and used for every read and write
        /// of the settings.
        /// </summary>
        private readonly IConfiguracaoGeralServico _configuracaoGeralServico;
        /// <summary>
        /// Holds the record shown on screen. It stays null until the asynchronous load finishes, or
        /// when nothing is stored, and a null here makes Salvar create a new record.
        /// </summary>
        private ConfiguracaoGeral _configuracaoGeral;

        public FrmConfiguracaoGeralCadastro()
        {
            // The service must exist before PreencherTela runs, because that method reads through
            // it.
            _configuracaoGeralServico = StartUnity.container.Resolve<IConfiguracaoGeralServico>();
            InitializeComponent();
            // Both lists are filled before PreencherTela so the stored timeout and protocol have
            // items to select. PreencherTela is async void, so the constructor returns before the
            // record is loaded.
            PreencherTimesOut();
            PreencherProtocolosSeguranca();
            PreencherTela();
        }

        public void PreencherProtocolosSeguranca()
        {
            cmbSeguranca.Sorted = true;
            // The items are the boxed enum values. PreencherTela selects by value, and Salvar
            // parses the displayed name back.
            cmbSeguranca.DataSource = Enum.GetValues(typeof(SecurityProtocolType));
        }
 
        public void PreencherTimesOut()
        {
            // Each item is a KeyValuePair whose label is shown and whose millisecond count is the
            // SelectedValue. Picking "1 min e 30 seg." yields 90000.
            cmbTimeOut.ValueMember = "Value";
            cmbTimeOut.DisplayMember = "Key";
            var times = new Dictionary<string, int>
            {
                { "10 seg.", 10000},
                { "25 seg.", 25000},
                { "40 seg.", 40000},
                { "1 mi.", 60000},
                { "1 min e 30 seg.", 90000},
                { "2 mi.", 120000},
                { "3 mi.", 180000},
                { "5 mi.", 300000},
            };
            cmbTimeOut.DataSource = times.ToList();
        }

        public async Task<ConfiguracaoGeral> ObterConfiguracaoGeral()
        {
            // Only the first record is used. An empty result gives null, which PreencherTela
            // treats as nothing to show.
            var configuracoesGerais = await _configuracaoGeralServico.ObterTodos();
            if (configuracoesGerais.Count() == 0)
                return null;
            return configuracoesGerais.FirstOrDefault();
        }

        /// <summary>
        /// Reports true only when the current user's Run key has the value the checkbox writes. Any
        /// failure, including a missing key, gives false.
        /// </summary>
        public bool AbrirJuntoComWindows()
        {
            var abrirJuntoWindows = false;
            try
            {
                using(RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run", true))
                {
                    // Matches by value name only, the executable name without extension; the
                    // stored path is not compared.
                    abrirJuntoWindows = rk.GetValueNames().Contains(Path.GetFileNameWithoutExtension(Application.ExecutablePath));
                }
            }
            catch
            { }
            return abrirJuntoWindows;
        }

        public async void PreencherTela()
        {
            _configuracaoGeral = await ObterConfiguracaoGeral();
            // With no record, the controls keep their designer defaults and the list selections
            // made when the data sources were set.
            if (_configuracaoGeral == null)
                return;
            txtCaminhoSalvarXml.Text = _configuracaoGeral.CaminhoSalvarXml;
            txtCaminhoSchemas.Text = _configuracaoGeral.CaminhoSchemas;
            txtCaminhoDas.Text = _configuracaoGeral.CaminhoDownloadDAS;
            // Selection is by stored milliseconds, so it lands on an item only when the value is
            // one of the listed counts.
            cmbTimeOut.SelectedValue = _configuracaoGeral.TimeOut;
            cmbSeguranca.SelectedItem = _configuracaoGeral.SecurityProtocolType;
            ckbSempreVisualizarNaBarraTarefas.Checked = _configuracaoGeral.SempreVisualizarNaBarraTarefaz;
            ckbEmailAutomatico.Checked = _configuracaoGeral.EmailEnvioAutomatico;
            txtEmails.Text = _configuracaoGeral.EmailEnvioXmls;
            ckbSalvarTodosDfesBaixados.Checked = _configuracaoGeral.SalvarTodosDfesBaixados;
            // This checkbox reflects the registry, not the record. Setting Checked raises
            // CheckedChanged when the value changes, which rewrites the same Run entry.
            ckbIniciarJuntoComWindows.Checked = (AbrirJuntoComWindows());
            ckbForcarVisualizarZenrorenId.Checked = _configuracaoGeral.ForcarVisualizarZenrorenId;
            txtCaminhoSalvarXml.Focus();
        }

        public async void Salvar()
        {
            // Parses the displayed enum name case-insensitively. On failure, tipoProtocolo keeps
            // the enum's zero value.
            Enum.TryParse(cmbSeguranca.Text, true, out SecurityProtocolType tipoProtocolo);
            // A missing record or an Id of 0 means nothing is stored yet, so a new record is built
            // and added; otherwise the stored one is edited. Both paths unbox
            // cmbTimeOut.SelectedValue, which throws if no timeout is selected.
            if (_configuracaoGeral == null || _configuracaoGeral.Id == 0)
            {
                // The side menu starts open; this screen does not edit it.
                _configuracaoGeral = ConfiguracaoGeral.Factory.Create(
                    txtCaminhoSalvarXml.Text,
                    txtCaminhoSchemas.Text,
                    txtCaminhoDas.Text,
                    (int)cmbTimeOut.SelectedValue,
                    tipoProtocolo,
                    true,
                    ckbSempreVisualizarNaBarraTarefas.Checked,
                    ckbEmailAutomatico.Checked,
                    txtEmails.Text,
                    ckbForcarVisualizarZenrorenId.Checked);
                    _configuracaoGeralServico.Adicionar(_configuracaoGeral);
            }
            else
            {
                // Reloads from the service so fields this screen does not edit, such as
                // MenuLateralAberto passed below, come from storage rather than from the copy
                // loaded at startup.
                _configuracaoGeral = await ObterConfiguracaoGeral();
                _configuracaoGeral.Alterar(
                    txtCaminhoSalvarXml.Text,
                    txtCaminhoSchemas.Text,
                    txtCaminhoDas.Text,
                    (int)cmbTimeOut.SelectedValue,
                    tipoProtocolo,
                    _configuracaoGeral.MenuLateralAberto,
                    ckbSempreVisualizarNaBarraTarefas.Checked,
                    ckbEmailAutomatico.Checked,
                    txtEmails.Text,
                    ckbSalvarTodosDfesBaixados.Checked,
                    ckbForcarVisualizarZenrorenId.Checked);
                _configuracaoGeralServico.Alterar(_configuracaoGeral); 
            }

            // Invalid reflects the notifications recorded by the factory or by Alterar. With any
            // notification the form stays open and lists them; otherwise it closes.
            if (_configuracaoGeral.Invalid)
                VisualizarMsnErros(_configuracaoGeral.Notifications);
            else
                this.Close();
        }

        /// <summary>
        /// Shows the notifications modally, then returns to the still-open form so the user can
        /// correct the fields.
        /// </summary>
        public void VisualizarMsnErros(IEnumerable<Flunt.Notifications.Notification> notifications)
        {
            var frm = new FrmVisualizadorNotificacoesErros(notifications);
            frm.ShowDialog();
        }

        #region Eventos
        private void BtnCloseHeader_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void BtnFechar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void BtnSalvar_Click(object sender, EventArgs e)
        {
            // Salvar is async void, so this handler returns before the reload and save complete.
            Salvar();
        }

        private void BtnNavegarXmls_Click(object sender, EventArgs e)
        {
            // Seeding SelectedPath opens the dialog at the current folder. The dialog result is
            // not checked; a cancelled dialog leaves SelectedPath as seeded, so the text is
            // rewritten unchanged.
            folderBrowserDialog.SelectedPath = txtCaminhoSalvarXml.Text;
            folderBrowserDialog.ShowDialog();
            txtCaminhoSalvarXml.Text = folderBrowserDialog.SelectedPath;
        }

        private void BtnNavegarSchemas_Click(object sender, EventArgs e)
        {
            // Same pattern as the XML folder. Because the one dialog is shared, SelectedPath is
            // re-seeded before each show.
            folderBrowserDialog.SelectedPath = txtCaminhoSchemas.Text;
            folderBrowserDialog.ShowDialog();
            txtCaminhoSchemas.Text = folderBrowserDialog.SelectedPath;
        }
        
        /// <summary>
        /// Each info-icon handler only shows a fixed explanatory message; none of them reads or
        /// changes the settings.
        /// </summary>
        private void InfoEmailAutomatico_Click(object sender, EventArgs e)
        {
            MensagemTelaWindowsForms.Informacao("Marcando essa opção o sistema enviara automáticamente todo dia 1 dos próximos meses, todos arquivos xmls coletados.");
        }

        private void InfoEmails_Click(object sender, EventArgs e)
        {
            MensagemTelaWindowsForms.Informacao("Neste campo, você pode informar todos os e-mails separados por ponto e virgula [ ; ] que deseja enviar os xmls capturados de todas as empresas cadastradas, mensalmente.");
        }

        private void PbxSempreVisualizarNaBarraTarefas_Click(object sender, EventArgs e)
        {
            MensagemTelaWindowsForms.Informacao("Marcando está opção, significa que quando minimizar este app, seu ícone sempre ficara visível na barra de tarefas do Windows, caso contrário ficara visível apenas no canto inferior direto junto ao relógio do Windows.");
        }

        private void InfoTodosDfes_Click(object sender, EventArgs e)
        {
            MensagemTelaWindowsForms.Informacao("Marcando está opção, significa que todas sincronizações com servidor da Receita Federal, além dos xmls NFe, CTe, etc, também serão baixados os eventos. Esses eventos não serão salvos em banco de dados e nem enviados juntos com os xmls nos e-mails.");
        }

        /// <summary>
        /// Writes to the machine-wide Run key, unlike the checkbox handler. The value name keeps
        /// the extension, and the data is the quoted executable path. Turning on adds the value
        /// only when it is absent; turning off deletes it without error if it is missing. Any
        /// failure, including a missing key, is shown in a message box.
        /// </summary>
        public static void SetStartup(bool OnOff)
        {
            try
            {
                string applicationName = Path.GetFileName(Application.ExecutablePath);
                string runKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
                RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);

                if (OnOff == true)
                {
                    if (rk.GetValue(applicationName) == null)
                    {
                        rk.SetValue(applicationName, "\"" + Application.ExecutablePath + "\"");
                        rk.Close();
                    }
                }
                else
                {
                    rk = Registry.LocalMachine.OpenSubKey(runKey, true);
                    rk.DeleteValue(applicationName, false);
                    rk.Close();
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }

        /// <summary>
        /// Creates a .lnk for the executable in the current user's Startup folder, named after the
        /// executable without extension. It does nothing if that file already exists, and passes a
        /// description and the hotkey Ctrl+Shift+P to Atalho.Create.
        /// </summary>
        public static void CriarAtalho()
        {
            // Caminho para o atalho
            string shortcutAddress = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".lnk");
            
            // Verifica se o atalho já existe
            if (File.Exists(shortcutAddress))
                return;

            Atalho.Create(
                shortcutAddress,
                Application.ExecutablePath,
                null,
                null,
                "Abrir EldeVex",
                "Ctrl+Shift+P",
                null);
        }

        /// <summary>
        /// Checked writes a Run value named after the executable without extension and holding its
        /// full path, the same name AbrirJuntoComWindows looks for. Unchecked deletes that value,
        /// with no error when it is absent. Failures such as an unavailable key are swallowed, so
        /// the box can end up out of step with the registry.
        /// </summary>
        private void CkbIniciarJuntoComWindows_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbIniciarJuntoComWindows.Checked)
            {
                try
                {
                    using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run", true))
                    {
                        rk.SetValue(Path.GetFileNameWithoutExtension(Application.ExecutablePath), Application.ExecutablePath);
                    }
                }
                catch
                { }
            }
            else
            {
                try
                {
                    using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true))
                    {
                        rk.DeleteValue(Path.GetFileNameWithoutExtension(Application.ExecutablePath), false);
                    }
                }
                catch
                { }
            }
        }
        private void BtnNavegarDas_Click(object sender, EventArgs e)
        {
            // Same seeding pattern as the other folder buttons.
            folderBrowserDialog.SelectedPath = txtCaminhoDas.Text;
            folderBrowserDialog.ShowDialog();
            txtCaminhoDas.Text = folderBrowserDialog.SelectedPath;
        }
        private void LblConfigEmail_Click(object sender, System.EventArgs e)
        {
            // The email account form is modal, and the using block disposes it once closed.
            using (FrmEmailConfiguracao frm = new FrmEmailConfiguracao())
                frm.ShowDialog();
        }
        
        private void PbxForcarVisuzZenrorenId_Click(object sender, EventArgs e)
        {
            MensagemTelaWindowsForms.Informacao("Marcando está opção, no registro do sistema será visualizado sempre uma série com os 2 primeiros digitos diferente de 23.");
        }
        #endregion
    }
}
