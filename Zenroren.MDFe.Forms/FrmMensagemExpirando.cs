/*
 * Shows a fixed-size red notice about the system license expiring and the account's details. The
 * constructor builds the controls, resolves three repositories from StartUnity.container and
 * starts PreencherTela, which fills the series, system-date and expiry labels from the first user
 * account, the registro and the general configuration. Two buttons, also reachable with F2 and F3,
 * open the manual registration dialog or close the form.
 */
using Zenroren.MDFe.Domain.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Unity;

namespace Zenroren.MDFe.Forms
{
    public class FrmMensagemExpirando : Form
    {
        /// <summary>
        /// Set once in the constructor and read only by PreencherTela.
        /// </summary>
        private readonly IContaUsuarioRepository _contaUsuarioRepository;
        private readonly IRegistroRepository _registroRepository;
        private readonly IConfiguracaoGeralRepository _configuracaoGeralRepository;

        private IContainer components;
        private Label lblTituloForm;
        private Panel panel2;
        private Button btnRegistroManual;
        private Label lblQtdRegistros;
        private Button btnConfirmar;
        private Label lblSuaSerie;
        private Label lblDataExpiracao;
        private RichTextBox txtMensagem2;
        private Label lblDataSistema;
        private Label lblMensagem1;
        private Panel pnlTopo;

        public FrmMensagemExpirando()
        {
            InitializeComponent();
            _contaUsuarioRepository = StartUnity.container.Resolve<IContaUsuarioRepository>();
            _registroRepository = StartUnity.container.Resolve<IRegistroRepository>();
            _configuracaoGeralRepository = StartUnity.container.Resolve<IConfiguracaoGeralRepository>();
            // Runs after the repositories are resolved and the labels created, since it uses both.
            PreencherTela();
        }

        /// <summary>
        /// Async void, so the constructor returns before the labels are filled and callers cannot
        /// await it.
        /// </summary>
        public async void PreencherTela()
        {
            // The three loads run one after another, and no label changes until all have finished;
            // in a WinForms form the code after each await resumes on the UI thread, so setting
            // label text there is allowed.
            var contas = await _contaUsuarioRepository.ObterTodos();
            var registro = await _registroRepository.ObterRegistro();
            var configuracaoGeral = await _configuracaoGeralRepository.ObterTodos();

            // Only the first account counts; with none, the designer text stays.
            if (contas.Count() > 0)
            {
                var conta = contas.First();

                // Mira ids win only when positive and ForcarVisualizarZenrorenId is off, e.g.
                // RevendaMiraId 7 shows 7, but RevendaId with the flag on. First() throws if
                // configuracaoGeral is empty.
                string revendaId = (conta.RevendaMiraId > 0 ? configuracaoGeral.First().ForcarVisualizarZenrorenId ? conta.RevendaId : conta.RevendaMiraId : conta.RevendaId).ToString();
                // Same rule as revendaId; for example, a ClienteMiraId of 0 falls back to
                // ClienteId.
                string clienteId = (conta.ClienteMiraId > 0 ? configuracaoGeral.First().ForcarVisualizarZenrorenId ? conta.ClienteId : conta.ClienteMiraId : conta.ClienteId).ToString();

                // For example, revendaId 7 and clienteId 12 give "Sua série: 7-12".
                lblSuaSerie.Text = $"Sua série: {revendaId}-{clienteId}";
            }

            // With no registro, both date labels keep their designer text.
            if (registro != null)
            {
                lblDataSistema.Text = $"Data Sistema: {DateTime.Now.ToString("dd/MM/yyyy")}";

                // A demonstration account expires 15 days after its DataCadastro (FrmMain.EstaExpirado);
                // a registered one at the end of its code's month, and a code that cannot be read has none.
                var conta = contas.FirstOrDefault();
                // A 0 in either id selects the 15-day branch, and the return skips EstaExplirado
                // entirely.
                if (conta != null && (conta.RevendaId == 0 || conta.ClienteId == 0))
                {
                    lblDataExpiracao.Text = $"DataExpiração: {conta.DataCadastro.AddDays(15):dd/MM/yyyy}";
                    return;
                }

                try
                {
                    // The result is discarded; the call matters only for whether it throws, which
                    // sends control to the catch before DataVencimento is read.
                    registro.EstaExplirado(null);
                    lblDataExpiracao.Text = $"DataExpiração: {registro.DataVencimento:dd/MM/yyyy}";
                }
                catch (Exception)
                {
                    lblDataExpiracao.Text = "DataExpiração: registro inválido";
                }
            }
        }

        private void BtnRegistroManual_Click(object sender, EventArgs e)
        {
            // Disposed at once, as the other dialogs that show message boxes (Mono's finalizer).
            using (var frm = new FrmReistroManual())
                frm.ShowDialog(this);
        }

        /// <summary>
        /// F2 and F3, as the buttons' texts say.
        /// </summary>
        private void FrmMensagemExpirando_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form receives these keys even while a button has focus.
            if (e.KeyCode == Keys.F2)
                BtnRegistroManual_Click(sender, e);
            else if (e.KeyCode == Keys.F3)
                BtnConfirmar_Click(sender, e);
        }

        /// <summary>
        /// ControlBox is off, so this button is the form's only shown way to close.
        /// </summary>
        private void BtnConfirmar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // When components is null, only the base class disposes the controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended on both panels and the form until every control is added, then
        /// resumed and performed once.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTituloForm = new Label();
            this.panel2 = new Panel();
            this.btnRegistroManual = new Button();
            this.lblQtdRegistros = new Label();
            this.btnConfirmar = new Button();
            this.lblSuaSerie = new Label();
            this.lblDataExpiracao = new Label();
            this.txtMensagem2 = new RichTextBox();
            this.lblDataSistema = new Label();
            this.lblMensagem1 = new Label();
            this.pnlTopo = new Panel();
            this.panel2.SuspendLayout();
            this.pnlTopo.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTituloForm
            // 
            this.lblTituloForm.Dock = DockStyle.Fill;
            this.lblTituloForm.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblTituloForm.ForeColor = Color.Gainsboro;
            this.lblTituloForm.Location = new Point(0, 0);
            this.lblTituloForm.Margin = new Padding(4, 0, 4, 0);
            this.lblTituloForm.Name = "lblTituloForm";
            this.lblTituloForm.Size = new Size(762, 37);
            this.lblTituloForm.TabIndex = 0;
            this.lblTituloForm.Text = "  ATENÇÃO (Sitema EldeVex)";
            this.lblTituloForm.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.Gainsboro;
            this.panel2.Controls.Add(this.btnRegistroManual);
            this.panel2.Controls.Add(this.lblQtdRegistros);
            this.panel2.Controls.Add(this.btnConfirmar);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 388);
            this.panel2.Margin = new Padding(4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(762, 57);
            this.panel2.TabIndex = 88;
            // 
            // btnRegistroManual
            // 
            this.btnRegistroManual.AutoSize = true;
            this.btnRegistroManual.BackColor = Color.ForestGreen;
            this.btnRegistroManual.FlatStyle = FlatStyle.Flat;
            this.btnRegistroManual.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnRegistroManual.ForeColor = Color.Gainsboro;
            this.btnRegistroManual.Location = new Point(368, 9);
            this.btnRegistroManual.Margin = new Padding(4);
            this.btnRegistroManual.Name = "btnRegistroManual";
            this.btnRegistroManual.Size = new Size(222, 35);
            this.btnRegistroManual.TabIndex = 62;
            this.btnRegistroManual.Text = "Registrar Manualmente F2";
            this.btnRegistroManual.UseVisualStyleBackColor = false;
            this.btnRegistroManual.Click += new EventHandler(this.BtnRegistroManual_Click);
            // 
            // lblQtdRegistros
            // 
            this.lblQtdRegistros.AutoSize = true;
            this.lblQtdRegistros.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblQtdRegistros.ForeColor = Color.DimGray;
            this.lblQtdRegistros.Location = new Point(9, 3);
            this.lblQtdRegistros.Name = "lblQtdRegistros";
            this.lblQtdRegistros.Size = new Size(0, 19);
            this.lblQtdRegistros.TabIndex = 11;
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.AutoSize = true;
            this.btnConfirmar.BackColor = SystemColors.HotTrack;
            this.btnConfirmar.FlatStyle = FlatStyle.Flat;
            this.btnConfirmar.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnConfirmar.ForeColor = Color.Gainsboro;
            this.btnConfirmar.Location = new Point(598, 9);
            this.btnConfirmar.Margin = new Padding(4);
            this.btnConfirmar.Name = "btnConfirmar";
            this.btnConfirmar.Size = new Size(158, 35);
            this.btnConfirmar.TabIndex = 61;
            this.btnConfirmar.Text = "Confirmo que li F3";
            this.btnConfirmar.UseVisualStyleBackColor = false;
            this.btnConfirmar.Click += new EventHandler(this.BtnConfirmar_Click);
            // 
            // lblSuaSerie
            // 
            this.lblSuaSerie.AutoSize = true;
            this.lblSuaSerie.Font = new Font("Verdana", 12F);
            this.lblSuaSerie.ForeColor = SystemColors.Window;
            this.lblSuaSerie.Location = new Point(10, 156);
            this.lblSuaSerie.Margin = new Padding(4, 0, 4, 0);
            this.lblSuaSerie.Name = "lblSuaSerie";
            this.lblSuaSerie.Size = new Size(92, 18);
            this.lblSuaSerie.TabIndex = 93;
            this.lblSuaSerie.Text = "Sua Série:";
            // 
            // lblDataExpiracao
            // 
            this.lblDataExpiracao.AutoSize = true;
            this.lblDataExpiracao.Font = new Font("Verdana", 12F);
            this.lblDataExpiracao.ForeColor = SystemColors.Window;
            this.lblDataExpiracao.Location = new Point(10, 214);
            this.lblDataExpiracao.Margin = new Padding(4, 0, 4, 0);
            this.lblDataExpiracao.Name = "lblDataExpiracao";
            this.lblDataExpiracao.Size = new Size(138, 18);
            this.lblDataExpiracao.TabIndex = 92;
            this.lblDataExpiracao.Text = "Data Expiração:";
            // 
            // txtMensagem2
            // 
            this.txtMensagem2.BorderStyle = BorderStyle.FixedSingle;
            this.txtMensagem2.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtMensagem2.Location = new Point(13, 254);
            this.txtMensagem2.Name = "txtMensagem2";
            this.txtMensagem2.ReadOnly = true;
            this.txtMensagem2.Size = new Size(743, 125);
            this.txtMensagem2.TabIndex = 91;
            this.txtMensagem2.TabStop = false;
            this.txtMensagem2.Text = "Com a licença do sistema expirado não será possível sincronizar novos XMLs, apenas consultar os XMLs já sinconizados.\n\nSolicite um novo registro pelo telefone: (00) 5555-0100";
            // 
            // lblDataSistema
            // 
            this.lblDataSistema.AutoSize = true;
            this.lblDataSistema.Font = new Font("Verdana", 12F);
            this.lblDataSistema.ForeColor = SystemColors.Window;
            this.lblDataSistema.Location = new Point(10, 186);
            this.lblDataSistema.Margin = new Padding(4, 0, 4, 0);
            this.lblDataSistema.Name = "lblDataSistema";
            this.lblDataSistema.Size = new Size(126, 18);
            this.lblDataSistema.TabIndex = 90;
            this.lblDataSistema.Text = "Data Sistema:";
            // 
            // lblMensagem1
            // 
            this.lblMensagem1.BorderStyle = BorderStyle.FixedSingle;
            this.lblMensagem1.Font = new Font("Verdana", 27F);
            this.lblMensagem1.ForeColor = Color.Gold;
            this.lblMensagem1.Location = new Point(13, 51);
            this.lblMensagem1.Margin = new Padding(4, 0, 4, 0);
            this.lblMensagem1.Name = "lblMensagem1";
            this.lblMensagem1.Size = new Size(743, 79);
            this.lblMensagem1.TabIndex = 89;
            this.lblMensagem1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pnlTopo
            // 
            this.pnlTopo.BackColor = Color.DarkGray;
            this.pnlTopo.Controls.Add(this.lblTituloForm);
            this.pnlTopo.Dock = DockStyle.Top;
            this.pnlTopo.Location = new Point(0, 0);
            this.pnlTopo.Margin = new Padding(4);
            this.pnlTopo.Name = "pnlTopo";
            this.pnlTopo.Size = new Size(762, 37);
            this.pnlTopo.TabIndex = 87;
            // 
            // FrmMensagemExpirando
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Red;
            this.ClientSize = new Size(762, 445);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.lblSuaSerie);
            this.Controls.Add(this.lblDataExpiracao);
            this.Controls.Add(this.txtMensagem2);
            this.Controls.Add(this.lblDataSistema);
            this.Controls.Add(this.lblMensagem1);
            this.Controls.Add(this.pnlTopo);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMensagemExpirando";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.KeyDown += new KeyEventHandler(this.FrmMensagemExpirando_KeyDown);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnlTopo.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
