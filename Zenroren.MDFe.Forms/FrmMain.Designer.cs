namespace Zenroren.MDFe.Forms
{
    partial class FrmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMenu = new System.Windows.Forms.Panel();
            this.btnNfe = new System.Windows.Forms.Button();
            this.btnCte = new System.Windows.Forms.Button();
            this.btnEmpresaNova = new System.Windows.Forms.Button();
            this.btnEmpresaAlterar = new System.Windows.Forms.Button();
            this.btnConfiguracao = new System.Windows.Forms.Button();
            this.btnEtiquetaNova = new System.Windows.Forms.Button();
            this.btnEtiquetaAlterar = new System.Windows.Forms.Button();
            this.btnRegistro = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbEmpresa = new MiteZa.SisComboBox();
            this.lblQtdNfe = new System.Windows.Forms.Label();
            this.lblQtdCte = new System.Windows.Forms.Label();
            this.pnlTopo = new System.Windows.Forms.Panel();
            this.lblTituloForm = new System.Windows.Forms.Label();
            this.pnlConteudo = new System.Windows.Forms.Panel();
            this.timerNfe = new System.Windows.Forms.Timer(this.components);
            this.timerCte = new System.Windows.Forms.Timer(this.components);
            this.timerEmail = new System.Windows.Forms.Timer(this.components);
            this.pnlMenu.SuspendLayout();
            this.pnlTopo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMenu
            // 
            this.pnlMenu.BackColor = System.Drawing.Color.FromArgb(37, 46, 59);
            this.pnlMenu.Controls.Add(this.btnNfe);
            this.pnlMenu.Controls.Add(this.btnCte);
            this.pnlMenu.Controls.Add(this.btnEmpresaNova);
            this.pnlMenu.Controls.Add(this.btnEmpresaAlterar);
            this.pnlMenu.Controls.Add(this.btnConfiguracao);
            this.pnlMenu.Controls.Add(this.btnEtiquetaNova);
            this.pnlMenu.Controls.Add(this.btnEtiquetaAlterar);
            this.pnlMenu.Controls.Add(this.btnRegistro);
            this.pnlMenu.Controls.Add(this.label1);
            this.pnlMenu.Controls.Add(this.cmbEmpresa);
            this.pnlMenu.Controls.Add(this.lblQtdNfe);
            this.pnlMenu.Controls.Add(this.lblQtdCte);
            this.pnlMenu.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlMenu.Location = new System.Drawing.Point(0, 50);
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Size = new System.Drawing.Size(200, 570);
            this.pnlMenu.TabIndex = 1;
            // 
            // btnNfe
            // 
            this.btnNfe.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNfe.FlatAppearance.BorderSize = 0;
            this.btnNfe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNfe.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.btnNfe.ForeColor = System.Drawing.Color.Gainsboro;
            this.btnNfe.Location = new System.Drawing.Point(0, 60);
            this.btnNfe.Name = "btnNfe";
            this.btnNfe.Size = new System.Drawing.Size(200, 35);
            this.btnNfe.TabIndex = 2;
            this.btnNfe.Text = "NF-e Destinadas";
            this.btnNfe.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNfe.UseVisualStyleBackColor = false;
            this.btnNfe.Click += new System.EventHandler(this.BtnNfe_Click);
            // 
            // btnCte
            // 
            this.btnCte.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCte.FlatAppearance.BorderSize = 0;
            this.btnCte.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCte.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.btnCte.ForeColor = System.Drawing.Color.Gainsboro;
            this.btnCte.Location = new System.Drawing.Point(0, 100);
            this.btnCte.Name = "btnCte";
            this.btnCte.Size = new System.Drawing.Size(200, 35);
            this.btnCte.TabIndex = 3;
            this.btnCte.Text = "CT-e Destinados";
            this.btnCte.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCte.UseVisualStyleBackColor = false;
            this.btnCte.Click += new System.EventHandler(this.BtnCte_Click);
            // 
            // btnEmpresaNova
            // 
            this.btnEmpresaNova.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEmpresaNova.FlatAppearance.BorderSize = 0;
            this.btnEmpresaNova.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEmpresaNova.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.btnEmpresaNova.ForeColor = System.Drawing.Color.Gainsboro;
            this.btnEmpresaNova.Location = new System.Drawing.Point(0, 225);
            this.btnEmpresaNova.Name = "btnEmpresaNova";
            this.btnEmpresaNova.Size = new System.Drawing.Size(200, 35);
            this.btnEmpresaNova.TabIndex = 4;
            this.btnEmpresaNova.Text = "Nova Empresa";
            this.btnEmpresaNova.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEmpresaNova.UseVisualStyleBackColor = false;
            this.btnEmpresaNova.Click += new System.EventHandler(this.BtnEmpresaNova_Click);
            // 
            // btnEmpresaAlterar
            // 
            this.btnEmpresaAlterar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEmpresaAlterar.FlatAppearance.BorderSize = 0;
            this.btnEmpresaAlterar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEmpresaAlterar.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.btnEmpresaAlterar.ForeColor = System.Drawing.Color.Gainsboro;
            this.btnEmpresaAlterar.Location = new System.Drawing.Point(0, 260);
            this.btnEmpresaAlterar.Name = "btnEmpresaAlterar";
            this.btnEmpresaAlterar.Size = new System.Drawing.Size(200, 35);
            this.btnEmpresaAlterar.TabIndex = 5;
            this.btnEmpresaAlterar.Text = "Alterar Empresa";
            this.btnEmpresaAlterar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEmpresaAlterar.UseVisualStyleBackColor = false;
            this.btnEmpresaAlterar.Click += new System.EventHandler(this.BtnEmpresaAlterar_Click);
            // 
            // btnConfiguracao
            // 
            this.btnConfiguracao.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfiguracao.FlatAppearance.BorderSize = 0;
            this.btnConfiguracao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfiguracao.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.btnConfiguracao.ForeColor = System.Drawing.Color.Gainsboro;
            this.btnConfiguracao.Location = new System.Drawing.Point(0, 305);
            this.btnConfiguracao.Name = "btnConfiguracao";
            this.btnConfiguracao.Size = new System.Drawing.Size(200, 35);
            this.btnConfiguracao.TabIndex = 6;
            this.btnConfiguracao.Text = "Configurações";
            this.btnConfiguracao.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConfiguracao.UseVisualStyleBackColor = false;
            this.btnConfiguracao.Click += new System.EventHandler(this.BtnConfiguracao_Click);
            // 
            // btnEtiquetaNova
            // 
            this.btnEtiquetaNova.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEtiquetaNova.FlatAppearance.BorderSize = 0;
            this.btnEtiquetaNova.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEtiquetaNova.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.btnEtiquetaNova.ForeColor = System.Drawing.Color.Gainsboro;
            this.btnEtiquetaNova.Location = new System.Drawing.Point(0, 340);
            this.btnEtiquetaNova.Name = "btnEtiquetaNova";
            this.btnEtiquetaNova.Size = new System.Drawing.Size(200, 35);
            this.btnEtiquetaNova.TabIndex = 7;
            this.btnEtiquetaNova.Text = "Nova Etiqueta";
            this.btnEtiquetaNova.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEtiquetaNova.UseVisualStyleBackColor = false;
            this.btnEtiquetaNova.Click += new System.EventHandler(this.BtnEtiquetaNova_Click);
            // 
            // btnEtiquetaAlterar
            // 
            this.btnEtiquetaAlterar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEtiquetaAlterar.FlatAppearance.BorderSize = 0;
            this.btnEtiquetaAlterar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEtiquetaAlterar.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.btnEtiquetaAlterar.ForeColor = System.Drawing.Color.Gainsboro;
            this.btnEtiquetaAlterar.Location = new System.Drawing.Point(0, 375);
            this.btnEtiquetaAlterar.Name = "btnEtiquetaAlterar";
            this.btnEtiquetaAlterar.Size = new System.Drawing.Size(200, 35);
            this.btnEtiquetaAlterar.TabIndex = 8;
            this.btnEtiquetaAlterar.Text = "Alterar Etiqueta";
            this.btnEtiquetaAlterar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEtiquetaAlterar.UseVisualStyleBackColor = false;
            this.btnEtiquetaAlterar.Click += new System.EventHandler(this.BtnEtiquetaAlterar_Click);
            // 
            // btnRegistro
            // 
            this.btnRegistro.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRegistro.FlatAppearance.BorderSize = 0;
            this.btnRegistro.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRegistro.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.btnRegistro.ForeColor = System.Drawing.Color.Gainsboro;
            this.btnRegistro.Location = new System.Drawing.Point(0, 420);
            this.btnRegistro.Name = "btnRegistro";
            this.btnRegistro.Size = new System.Drawing.Size(200, 35);
            this.btnRegistro.TabIndex = 9;
            this.btnRegistro.Text = "Registro";
            this.btnRegistro.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRegistro.UseVisualStyleBackColor = false;
            this.btnRegistro.Click += new System.EventHandler(this.BtnRegistro_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Gainsboro;
            this.label1.Location = new System.Drawing.Point(8, 150);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 19);
            this.label1.TabIndex = 10;
            this.label1.Text = "Empresa";
            // 
            // cmbEmpresa
            // 
            this.cmbEmpresa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEmpresa.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmbEmpresa.FormattingEnabled = true;
            this.cmbEmpresa.Location = new System.Drawing.Point(8, 173);
            this.cmbEmpresa.Name = "cmbEmpresa";
            this.cmbEmpresa.Size = new System.Drawing.Size(184, 23);
            this.cmbEmpresa.TabIndex = 11;
            // 
            // lblQtdNfe
            // 
            this.lblQtdNfe.AutoSize = true;
            this.lblQtdNfe.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblQtdNfe.ForeColor = System.Drawing.Color.Gainsboro;
            this.lblQtdNfe.Location = new System.Drawing.Point(8, 480);
            this.lblQtdNfe.Name = "lblQtdNfe";
            this.lblQtdNfe.Size = new System.Drawing.Size(45, 19);
            this.lblQtdNfe.TabIndex = 12;
            this.lblQtdNfe.Text = "NF-e:";
            // 
            // lblQtdCte
            // 
            this.lblQtdCte.AutoSize = true;
            this.lblQtdCte.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblQtdCte.ForeColor = System.Drawing.Color.Gainsboro;
            this.lblQtdCte.Location = new System.Drawing.Point(8, 505);
            this.lblQtdCte.Name = "lblQtdCte";
            this.lblQtdCte.Size = new System.Drawing.Size(45, 19);
            this.lblQtdCte.TabIndex = 13;
            this.lblQtdCte.Text = "CT-e:";
            // 
            // pnlTopo
            // 
            this.pnlTopo.Controls.Add(this.lblTituloForm);
            this.pnlTopo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopo.Location = new System.Drawing.Point(0, 0);
            this.pnlTopo.Name = "pnlTopo";
            this.pnlTopo.Size = new System.Drawing.Size(1100, 50);
            this.pnlTopo.TabIndex = 0;
            // 
            // lblTituloForm
            // 
            this.lblTituloForm.BackColor = System.Drawing.Color.Goldenrod;
            this.lblTituloForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTituloForm.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            this.lblTituloForm.ForeColor = System.Drawing.SystemColors.Window;
            this.lblTituloForm.Location = new System.Drawing.Point(0, 0);
            this.lblTituloForm.Name = "lblTituloForm";
            this.lblTituloForm.Size = new System.Drawing.Size(1100, 50);
            this.lblTituloForm.TabIndex = 0;
            this.lblTituloForm.Text = " EldeVex - Documentos Fiscais Destinados";
            this.lblTituloForm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlConteudo
            // 
            this.pnlConteudo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlConteudo.Location = new System.Drawing.Point(200, 50);
            this.pnlConteudo.Name = "pnlConteudo";
            this.pnlConteudo.Size = new System.Drawing.Size(900, 570);
            this.pnlConteudo.TabIndex = 2;
            // 
            // timerNfe
            // 
            this.timerNfe.Interval = 600000;
            this.timerNfe.Tick += new System.EventHandler(this.TimerNfe_Tick);
            // 
            // timerCte
            // 
            this.timerCte.Interval = 600000;
            this.timerCte.Tick += new System.EventHandler(this.TimerCte_Tick);
            // 
            // timerEmail
            // 
            this.timerEmail.Interval = 3600000;
            this.timerEmail.Tick += new System.EventHandler(this.TimerEmail_Tick);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1100, 620);
            this.Controls.Add(this.pnlConteudo);
            this.Controls.Add(this.pnlMenu);
            this.Controls.Add(this.pnlTopo);
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EldeVex";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.pnlMenu.ResumeLayout(false);
            this.pnlMenu.PerformLayout();
            this.pnlTopo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlMenu;
        private System.Windows.Forms.Button btnNfe;
        private System.Windows.Forms.Button btnCte;
        private System.Windows.Forms.Button btnEmpresaNova;
        private System.Windows.Forms.Button btnEmpresaAlterar;
        private System.Windows.Forms.Button btnConfiguracao;
        private System.Windows.Forms.Button btnEtiquetaNova;
        private System.Windows.Forms.Button btnEtiquetaAlterar;
        private System.Windows.Forms.Button btnRegistro;
        private System.Windows.Forms.Label label1;
        private MiteZa.SisComboBox cmbEmpresa;
        private System.Windows.Forms.Label lblQtdNfe;
        private System.Windows.Forms.Label lblQtdCte;
        private System.Windows.Forms.Panel pnlTopo;
        internal System.Windows.Forms.Label lblTituloForm;
        private System.Windows.Forms.Panel pnlConteudo;
        private System.Windows.Forms.Timer timerNfe;
        private System.Windows.Forms.Timer timerCte;
        private System.Windows.Forms.Timer timerEmail;
    }
}
