/*
 * Form for the single SMTP account row. On opening, it gets the repository from the Unity
 * container, loads row 1 and fills the fields, decrypting the stored password with Criptografia.
 * On save it either adds a new row or updates the loaded one, encrypting the typed password. It
 * then commits through the unit of work, shows a confirmation and closes. _emailConfiguracao
 * carries the loaded row from PreencherTela to Salvar and decides which path Salvar takes.
 */
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using Zenroren.MDFe.Domain.Seguranca;
using Zenroren.MDFe.Forms.ApplicationsObjects;
using System;
using System.Drawing;
using System.Windows.Forms;
using Unity;

namespace Zenroren.MDFe.Forms
{
    /// <summary>
    /// Edits the SMTP account the e-mails go out through (EmailConfiguracao Id 1); the password is
    /// stored encrypted, as EmailService reads it.
    /// </summary>
    public class FrmEmailConfiguracao : Form
    {
        private readonly IEmailConfiguracaoRepository _emailConfiguracaoRepository;
        private EmailConfiguracao _emailConfiguracao;

        private Label lblTituloForm;
        private Label lblEmail;
        private MiteZa.SisTextBox txtEmail;
        private Label lblSenha;
        private MiteZa.SisTextBox txtSenha;
        private Label lblSmtp;
        private MiteZa.SisTextBox txtSmtp;
        private Label lblPorta;
        private MiteZa.SisTextBox txtPorta;
        private CheckBox ckbSsl;
        private CheckBox ckbTls;
        private Button btnSalvar;

        public FrmEmailConfiguracao()
        {
            _emailConfiguracaoRepository = StartUnity.container.Resolve<IEmailConfiguracaoRepository>();
            InitializeComponent();
            PreencherTela();
        }

        public void PreencherTela()
        {
            // With no stored row this stays null and the fields stay empty, so Salvar takes the
            // add path.
            _emailConfiguracao = _emailConfiguracaoRepository.ObterPorId(1).Result;
            if (_emailConfiguracao == null)
                return;

            txtEmail.Text = _emailConfiguracao.Email;
            // An empty stored password is shown as empty text instead of being passed to
            // Descriptografar.
            txtSenha.Text = string.IsNullOrEmpty(_emailConfiguracao.Senha) ? "" : Criptografia.Descriptografar(_emailConfiguracao.Senha);
            txtSmtp.Text = _emailConfiguracao.Smtp;
            txtPorta.Text = _emailConfiguracao.Porta;
            ckbSsl.Checked = _emailConfiguracao.Ssl;
            ckbTls.Checked = _emailConfiguracao.Tls;
        }

        public async void Salvar()
        {
            if (_emailConfiguracao == null)
            {
                // Id is set to 1 by hand so that the next PreencherTela finds this same row.
                _emailConfiguracao = new EmailConfiguracao(txtEmail.Text, Criptografia.Criptografar(txtSenha.Text), txtSmtp.Text, txtPorta.Text, ckbSsl.Checked, ckbTls.Checked) { Id = 1 };
                _emailConfiguracaoRepository.Adicionar(_emailConfiguracao);
            }
            else
            {
                _emailConfiguracao.Alterar(txtEmail.Text, txtSmtp.Text, txtPorta.Text, ckbSsl.Checked, ckbTls.Checked);
                // The password is encrypted again and replaced on every save, even when it was not
                // changed.
                _emailConfiguracao.RedefinirSenha(Criptografia.Criptografar(txtSenha.Text));
                _emailConfiguracaoRepository.Alterar(_emailConfiguracao);
            }

            // The success message and Close run only after the commit has completed.
            await _emailConfiguracaoRepository.UnitOfWork.Commit();
            MensagemTelaWindowsForms.Informacao("Salvo com sucesso!");
            Close();
        }

        private void BtnSalvar_Click(object sender, EventArgs e)
        {
            Salvar();
        }

        private void InitializeComponent()
        {
            lblTituloForm = new Label();
            lblEmail = new Label();
            txtEmail = new MiteZa.SisTextBox();
            lblSenha = new Label();
            txtSenha = new MiteZa.SisTextBox();
            lblSmtp = new Label();
            txtSmtp = new MiteZa.SisTextBox();
            lblPorta = new Label();
            txtPorta = new MiteZa.SisTextBox();
            ckbSsl = new CheckBox();
            ckbTls = new CheckBox();
            btnSalvar = new Button();
            SuspendLayout();
            // 
            // lblTituloForm
            // 
            lblTituloForm.BackColor = Color.FromArgb(37, 46, 59);
            lblTituloForm.Dock = DockStyle.Top;
            lblTituloForm.Font = new Font("Segoe UI", 14F, FontStyle.Bold);
            lblTituloForm.ForeColor = SystemColors.Window;
            lblTituloForm.Name = "lblTituloForm";
            lblTituloForm.Size = new Size(420, 40);
            lblTituloForm.TabIndex = 0;
            lblTituloForm.Text = " Configuração de E-mail";
            lblTituloForm.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblEmail
            // 
            lblEmail.AutoSize = true;
            lblEmail.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
            lblEmail.ForeColor = Color.DimGray;
            lblEmail.Location = new Point(12, 55);
            lblEmail.Name = "lblEmail";
            lblEmail.TabIndex = 1;
            lblEmail.Text = "E-mail";
            // 
            // txtEmail
            // 
            txtEmail.BorderStyle = BorderStyle.FixedSingle;
            txtEmail.Font = new Font("Segoe UI", 11F);
            txtEmail.Location = new Point(16, 77);
            txtEmail.Name = "txtEmail";
            txtEmail.Size = new Size(390, 27);
            txtEmail.TabIndex = 2;
            // 
            // lblSenha
            // 
            lblSenha.AutoSize = true;
            lblSenha.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
            lblSenha.ForeColor = Color.DimGray;
            lblSenha.Location = new Point(12, 110);
            lblSenha.Name = "lblSenha";
            lblSenha.TabIndex = 3;
            lblSenha.Text = "Senha";
            // 
            // txtSenha
            // 
            txtSenha.BorderStyle = BorderStyle.FixedSingle;
            txtSenha.Font = new Font("Segoe UI", 11F);
            txtSenha.Location = new Point(16, 132);
            txtSenha.Name = "txtSenha";
            txtSenha.Size = new Size(390, 27);
            txtSenha.TabIndex = 4;
            txtSenha.PasswordChar = '*';
            // 
            // lblSmtp
            // 
            lblSmtp.AutoSize = true;
            lblSmtp.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
            lblSmtp.ForeColor = Color.DimGray;
            lblSmtp.Location = new Point(12, 165);
            lblSmtp.Name = "lblSmtp";
            lblSmtp.TabIndex = 5;
            lblSmtp.Text = "Servidor SMTP";
            // 
            // txtSmtp
            // 
            txtSmtp.BorderStyle = BorderStyle.FixedSingle;
            txtSmtp.Font = new Font("Segoe UI", 11F);
            txtSmtp.Location = new Point(16, 187);
            txtSmtp.Name = "txtSmtp";
            txtSmtp.Size = new Size(390, 27);
            txtSmtp.TabIndex = 6;
            // 
            // lblPorta
            // 
            lblPorta.AutoSize = true;
            lblPorta.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
            lblPorta.ForeColor = Color.DimGray;
            lblPorta.Location = new Point(12, 220);
            lblPorta.Name = "lblPorta";
            lblPorta.TabIndex = 7;
            lblPorta.Text = "Porta";
            // 
            // txtPorta
            // 
            txtPorta.BorderStyle = BorderStyle.FixedSingle;
            txtPorta.Font = new Font("Segoe UI", 11F);
            txtPorta.Location = new Point(16, 242);
            txtPorta.Name = "txtPorta";
            txtPorta.Size = new Size(390, 27);
            txtPorta.TabIndex = 8;
            // 
            // ckbSsl
            // 
            ckbSsl.AutoSize = true;
            ckbSsl.Font = new Font("Segoe UI", 11F);
            ckbSsl.Location = new Point(16, 275);
            ckbSsl.Name = "ckbSsl";
            ckbSsl.TabIndex = 9;
            ckbSsl.Text = "SSL";
            // 
            // ckbTls
            // 
            ckbTls.AutoSize = true;
            ckbTls.Font = new Font("Segoe UI", 11F);
            ckbTls.Location = new Point(120, 275);
            ckbTls.Name = "ckbTls";
            ckbTls.TabIndex = 10;
            ckbTls.Text = "TLS";
            // 
            // btnSalvar
            // 
            btnSalvar.BackColor = Color.FromArgb(37, 46, 59);
            btnSalvar.Dock = DockStyle.Bottom;
            btnSalvar.FlatStyle = FlatStyle.Flat;
            btnSalvar.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
            btnSalvar.ForeColor = Color.Gainsboro;
            btnSalvar.Name = "btnSalvar";
            btnSalvar.Size = new Size(420, 40);
            btnSalvar.TabIndex = 11;
            btnSalvar.Text = "Salvar";
            btnSalvar.UseVisualStyleBackColor = false;
            btnSalvar.Click += BtnSalvar_Click;
            // 
            // FrmEmailConfiguracao
            // 
            ClientSize = new Size(420, 360);
            Controls.Add(lblEmail);
            Controls.Add(txtEmail);
            Controls.Add(lblSenha);
            Controls.Add(txtSenha);
            Controls.Add(lblSmtp);
            Controls.Add(txtSmtp);
            Controls.Add(lblPorta);
            Controls.Add(txtPorta);
            Controls.Add(ckbSsl);
            Controls.Add(ckbTls);
            Controls.Add(btnSalvar);
            Controls.Add(lblTituloForm);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Name = "FrmEmailConfiguracao";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Configuração de E-mail";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
