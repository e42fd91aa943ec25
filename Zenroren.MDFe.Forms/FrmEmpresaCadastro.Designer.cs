namespace Zenroren.MDFe.Forms
{
    partial class FrmEmpresaCadastro
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte do Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEmpresaCadastro));
            this.txtCpfCnpj = new System.Windows.Forms.MaskedTextBox();
            this.pnlTopo = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.lblTituloForm = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblQtdRegistros = new System.Windows.Forms.Label();
            this.btnFechar = new System.Windows.Forms.Button();
            this.btnSalvar = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rdbA1Arquivo = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.dtpCertValidade = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.rdbA3 = new System.Windows.Forms.RadioButton();
            this.btnCertificadoCaminho = new System.Windows.Forms.Button();
            this.rdbA1 = new System.Windows.Forms.RadioButton();
            this.btnCertificadoSerie = new System.Windows.Forms.Button();
            this.txtCertificadoSerie = new MiteZa.SisTextBox();
            this.txtCertificadoCaminho = new MiteZa.SisTextBox();
            this.btnCertificadoSenha = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCertificadoSenha = new MiteZa.SisTextBox();
            this.pnlCte = new System.Windows.Forms.Panel();
            this.nudNsuCte = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.ckbSincronizarCTeAutomaticamente = new System.Windows.Forms.CheckBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.ckbCte = new System.Windows.Forms.CheckBox();
            this.pnlNfe = new System.Windows.Forms.Panel();
            this.ckbNfeBaixarXmlComAutorizacaoAutTransp = new System.Windows.Forms.CheckBox();
            this.pbxTransp = new System.Windows.Forms.PictureBox();
            this.nudNsuNfe = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.ckbNfeBaixarXmlComAutorizacaoAutXML = new System.Windows.Forms.CheckBox();
            this.ckbSincronizarNFeAutomaticamente = new System.Windows.Forms.CheckBox();
            this.pbxVerificarNovasNfeAutomat = new System.Windows.Forms.PictureBox();
            this.ckbManifestarCienciaAutomaticamente = new System.Windows.Forms.CheckBox();
            this.pbxManifestoAutomat = new System.Windows.Forms.PictureBox();
            this.pbxAutXml = new System.Windows.Forms.PictureBox();
            this.ckbNfe = new System.Windows.Forms.CheckBox();
            this.rdbHomologacao = new System.Windows.Forms.RadioButton();
            this.rdbProducao = new System.Windows.Forms.RadioButton();
            this.cmbUf = new MiteZa.SisComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.txtNome = new MiteZa.SisTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblTipoCliente = new System.Windows.Forms.Label();
            this.tabEmail = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.ckbPGDas = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.pnlIntegracao = new System.Windows.Forms.Panel();
            this.btnPesquisaEmpresaContabil = new System.Windows.Forms.PictureBox();
            this.btnFirebirdAvancado = new System.Windows.Forms.Button();
            this.pnlFirebirdAvancado = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this.txtSenhaFirebird = new MiteZa.SisTextBox();
            this.txtUsuarioFirebird = new MiteZa.SisTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtServidor = new MiteZa.SisTextBox();
            this.txtPortaFirebird = new MiteZa.SisTextBox();
            this.btnTestarConexao = new System.Windows.Forms.Button();
            this.cmbEmpresaContabil = new System.Windows.Forms.ComboBox();
            this.btnCarregarEmpresas = new System.Windows.Forms.Button();
            this.txtCaminhoContabilBd = new MiteZa.SisTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.btnLocalizarContabilBd = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.ckbIntegracaoContabil = new System.Windows.Forms.CheckBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label16 = new System.Windows.Forms.Label();
            this.btnCteSaida = new System.Windows.Forms.Button();
            this.txtCaminhoCteSaida = new MiteZa.SisTextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.btnNfeSaida = new System.Windows.Forms.Button();
            this.txtCaminhoNfeSaida = new MiteZa.SisTextBox();
            this.ptbEmailDas = new System.Windows.Forms.PictureBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtEmail = new MiteZa.SisTextBox();
            this.pnlTopo.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlCte.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNsuCte)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.pnlNfe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxTransp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNsuNfe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxVerificarNovasNfeAutomat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxManifestoAutomat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxAutXml)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.tabEmail.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.pnlIntegracao.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPesquisaEmpresaContabil)).BeginInit();
            this.pnlFirebirdAvancado.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptbEmailDas)).BeginInit();
            this.SuspendLayout();
            // 
            // txtCpfCnpj
            // 
            this.txtCpfCnpj.BackColor = System.Drawing.SystemColors.Window;
            this.txtCpfCnpj.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCpfCnpj.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.txtCpfCnpj.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.txtCpfCnpj.Location = new System.Drawing.Point(503, 72);
            this.txtCpfCnpj.Name = "txtCpfCnpj";
            this.txtCpfCnpj.PromptChar = ' ';
            this.txtCpfCnpj.Size = new System.Drawing.Size(184, 29);
            this.txtCpfCnpj.TabIndex = 2;
            this.txtCpfCnpj.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.txtCpfCnpj.Leave += new System.EventHandler(this.TxtCpfCnpj_Leave);
            // 
            // pnlTopo
            // 
            this.pnlTopo.BackColor = System.Drawing.Color.DarkGray;
            this.pnlTopo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTopo.Controls.Add(this.button1);
            this.pnlTopo.Controls.Add(this.lblTituloForm);
            this.pnlTopo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopo.Location = new System.Drawing.Point(0, 0);
            this.pnlTopo.Name = "pnlTopo";
            this.pnlTopo.Size = new System.Drawing.Size(770, 40);
            this.pnlTopo.TabIndex = 93;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.button1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Red;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(725, 2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(40, 34);
            this.button1.TabIndex = 1;
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.Button1_Click);
            // 
            // lblTituloForm
            // 
            this.lblTituloForm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.lblTituloForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTituloForm.Font = new System.Drawing.Font("Segoe UI", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTituloForm.ForeColor = System.Drawing.SystemColors.Window;
            this.lblTituloForm.Location = new System.Drawing.Point(0, 0);
            this.lblTituloForm.Name = "lblTituloForm";
            this.lblTituloForm.Size = new System.Drawing.Size(768, 38);
            this.lblTituloForm.TabIndex = 0;
            this.lblTituloForm.Text = " Cadastro de Empresa";
            this.lblTituloForm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Gainsboro;
            this.panel3.Controls.Add(this.lblQtdRegistros);
            this.panel3.Controls.Add(this.btnFechar);
            this.panel3.Controls.Add(this.btnSalvar);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 542);
            this.panel3.Margin = new System.Windows.Forms.Padding(4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(770, 57);
            this.panel3.TabIndex = 6;
            // 
            // lblQtdRegistros
            // 
            this.lblQtdRegistros.AutoSize = true;
            this.lblQtdRegistros.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblQtdRegistros.ForeColor = System.Drawing.Color.DimGray;
            this.lblQtdRegistros.Location = new System.Drawing.Point(9, 3);
            this.lblQtdRegistros.Name = "lblQtdRegistros";
            this.lblQtdRegistros.Size = new System.Drawing.Size(0, 19);
            this.lblQtdRegistros.TabIndex = 11;
            // 
            // btnFechar
            // 
            this.btnFechar.AutoSize = true;
            this.btnFechar.BackColor = System.Drawing.Color.Firebrick;
            this.btnFechar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFechar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFechar.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFechar.ForeColor = System.Drawing.Color.Gainsboro;
            this.btnFechar.Location = new System.Drawing.Point(633, 10);
            this.btnFechar.Name = "btnFechar";
            this.btnFechar.Size = new System.Drawing.Size(120, 35);
            this.btnFechar.TabIndex = 1;
            this.btnFechar.Text = "Fechar";
            this.btnFechar.UseVisualStyleBackColor = false;
            this.btnFechar.Click += new System.EventHandler(this.BtnFechar_Click);
            // 
            // btnSalvar
            // 
            this.btnSalvar.AutoSize = true;
            this.btnSalvar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.btnSalvar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSalvar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSalvar.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSalvar.ForeColor = System.Drawing.Color.Gainsboro;
            this.btnSalvar.Location = new System.Drawing.Point(507, 10);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(120, 35);
            this.btnSalvar.TabIndex = 0;
            this.btnSalvar.Text = "Salvar";
            this.btnSalvar.UseVisualStyleBackColor = false;
            this.btnSalvar.Click += new System.EventHandler(this.BtnSalvar_Click);
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.label10.ForeColor = System.Drawing.Color.DimGray;
            this.label10.Location = new System.Drawing.Point(689, 49);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(39, 20);
            this.label10.TabIndex = 109;
            this.label10.Text = "UF *";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.rdbA1Arquivo);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.dtpCertValidade);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.pictureBox1);
            this.groupBox2.Controls.Add(this.rdbA3);
            this.groupBox2.Controls.Add(this.btnCertificadoCaminho);
            this.groupBox2.Controls.Add(this.rdbA1);
            this.groupBox2.Controls.Add(this.btnCertificadoSerie);
            this.groupBox2.Controls.Add(this.txtCertificadoSerie);
            this.groupBox2.Controls.Add(this.txtCertificadoCaminho);
            this.groupBox2.Controls.Add(this.btnCertificadoSenha);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.txtCertificadoSenha);
            this.groupBox2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.ForeColor = System.Drawing.Color.DimGray;
            this.groupBox2.Location = new System.Drawing.Point(12, 414);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(741, 121);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = " CERTIFICADO DIGITAL ";
            // 
            // rdbA1Arquivo
            // 
            this.rdbA1Arquivo.AutoSize = true;
            this.rdbA1Arquivo.BackColor = System.Drawing.Color.Transparent;
            this.rdbA1Arquivo.FlatAppearance.CheckedBackColor = System.Drawing.Color.DimGray;
            this.rdbA1Arquivo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.rdbA1Arquivo.ForeColor = System.Drawing.Color.DimGray;
            this.rdbA1Arquivo.Location = new System.Drawing.Point(75, 47);
            this.rdbA1Arquivo.Name = "rdbA1Arquivo";
            this.rdbA1Arquivo.Size = new System.Drawing.Size(95, 21);
            this.rdbA1Arquivo.TabIndex = 1;
            this.rdbA1Arquivo.Text = "A1 Arquivo";
            this.rdbA1Arquivo.UseVisualStyleBackColor = false;
            this.rdbA1Arquivo.CheckedChanged += new System.EventHandler(this.RdbA1Arquivo_CheckedChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.White;
            this.label7.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.DimGray;
            this.label7.Location = new System.Drawing.Point(556, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(68, 20);
            this.label7.TabIndex = 124;
            this.label7.Text = "Validade";
            // 
            // dtpCertValidade
            // 
            this.dtpCertValidade.Enabled = false;
            this.dtpCertValidade.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.dtpCertValidade.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpCertValidade.Location = new System.Drawing.Point(627, -4);
            this.dtpCertValidade.Name = "dtpCertValidade";
            this.dtpCertValidade.Size = new System.Drawing.Size(110, 25);
            this.dtpCertValidade.TabIndex = 123;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.DimGray;
            this.label2.Location = new System.Drawing.Point(169, 92);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 20);
            this.label2.TabIndex = 122;
            this.label2.Text = "Caminho";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(6, 24);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(63, 66);
            this.pictureBox1.TabIndex = 121;
            this.pictureBox1.TabStop = false;
            // 
            // rdbA3
            // 
            this.rdbA3.AutoSize = true;
            this.rdbA3.BackColor = System.Drawing.Color.Transparent;
            this.rdbA3.FlatAppearance.CheckedBackColor = System.Drawing.Color.DimGray;
            this.rdbA3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.rdbA3.ForeColor = System.Drawing.Color.DimGray;
            this.rdbA3.Location = new System.Drawing.Point(75, 68);
            this.rdbA3.Name = "rdbA3";
            this.rdbA3.Size = new System.Drawing.Size(43, 21);
            this.rdbA3.TabIndex = 2;
            this.rdbA3.Text = "A3";
            this.rdbA3.UseVisualStyleBackColor = false;
            this.rdbA3.CheckedChanged += new System.EventHandler(this.RdbA3_CheckedChanged);
            // 
            // btnCertificadoCaminho
            // 
            this.btnCertificadoCaminho.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnCertificadoCaminho.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.btnCertificadoCaminho.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCertificadoCaminho.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCertificadoCaminho.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCertificadoCaminho.ForeColor = System.Drawing.SystemColors.Window;
            this.btnCertificadoCaminho.Location = new System.Drawing.Point(706, 79);
            this.btnCertificadoCaminho.Name = "btnCertificadoCaminho";
            this.btnCertificadoCaminho.Size = new System.Drawing.Size(28, 27);
            this.btnCertificadoCaminho.TabIndex = 8;
            this.btnCertificadoCaminho.Text = "...";
            this.btnCertificadoCaminho.UseVisualStyleBackColor = false;
            this.btnCertificadoCaminho.Click += new System.EventHandler(this.BtnCertificadoCaminho_Click);
            // 
            // rdbA1
            // 
            this.rdbA1.AutoSize = true;
            this.rdbA1.BackColor = System.Drawing.Color.Transparent;
            this.rdbA1.Checked = true;
            this.rdbA1.FlatAppearance.CheckedBackColor = System.Drawing.Color.DimGray;
            this.rdbA1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.rdbA1.ForeColor = System.Drawing.Color.DimGray;
            this.rdbA1.Location = new System.Drawing.Point(75, 26);
            this.rdbA1.Name = "rdbA1";
            this.rdbA1.Size = new System.Drawing.Size(43, 21);
            this.rdbA1.TabIndex = 0;
            this.rdbA1.TabStop = true;
            this.rdbA1.Text = "A1";
            this.rdbA1.UseVisualStyleBackColor = false;
            this.rdbA1.CheckedChanged += new System.EventHandler(this.RdbA1_CheckedChanged);
            // 
            // btnCertificadoSerie
            // 
            this.btnCertificadoSerie.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnCertificadoSerie.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.btnCertificadoSerie.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCertificadoSerie.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCertificadoSerie.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCertificadoSerie.ForeColor = System.Drawing.SystemColors.Window;
            this.btnCertificadoSerie.Location = new System.Drawing.Point(706, 46);
            this.btnCertificadoSerie.Name = "btnCertificadoSerie";
            this.btnCertificadoSerie.Size = new System.Drawing.Size(28, 27);
            this.btnCertificadoSerie.TabIndex = 6;
            this.btnCertificadoSerie.Text = "...";
            this.btnCertificadoSerie.UseVisualStyleBackColor = false;
            this.btnCertificadoSerie.Click += new System.EventHandler(this.BtnCertificadoSerie_Click);
            // 
            // txtCertificadoSerie
            // 
            this.txtCertificadoSerie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCertificadoSerie.BackColor = System.Drawing.SystemColors.Window;
            this.txtCertificadoSerie.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCertificadoSerie.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.txtCertificadoSerie.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.txtCertificadoSerie.Location = new System.Drawing.Point(246, 57);
            this.txtCertificadoSerie.MaxLength = 120;
            this.txtCertificadoSerie.Name = "txtCertificadoSerie";
            this.txtCertificadoSerie.ReadOnly = true;
            this.txtCertificadoSerie.Size = new System.Drawing.Size(452, 27);
            this.txtCertificadoSerie.TabIndex = 5;
            this.txtCertificadoSerie.TrocaBackColorRecebendoFoco = false;
            // 
            // txtCertificadoCaminho
            // 
            this.txtCertificadoCaminho.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCertificadoCaminho.BackColor = System.Drawing.SystemColors.Window;
            this.txtCertificadoCaminho.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCertificadoCaminho.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.txtCertificadoCaminho.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.txtCertificadoCaminho.Location = new System.Drawing.Point(246, 88);
            this.txtCertificadoCaminho.MaxLength = 120;
            this.txtCertificadoCaminho.Name = "txtCertificadoCaminho";
            this.txtCertificadoCaminho.Size = new System.Drawing.Size(453, 27);
            this.txtCertificadoCaminho.TabIndex = 7;
            this.txtCertificadoCaminho.TrocaBackColorRecebendoFoco = false;
            // 
            // btnCertificadoSenha
            // 
            this.btnCertificadoSenha.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnCertificadoSenha.BackColor = System.Drawing.Color.Transparent;
            this.btnCertificadoSenha.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCertificadoSenha.FlatAppearance.BorderSize = 0;
            this.btnCertificadoSenha.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCertificadoSenha.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCertificadoSenha.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCertificadoSenha.Image = global::Zenroren.MDFe.Forms.Properties.Resources.vision_on;
            this.btnCertificadoSenha.Location = new System.Drawing.Point(706, 16);
            this.btnCertificadoSenha.Name = "btnCertificadoSenha";
            this.btnCertificadoSenha.Size = new System.Drawing.Size(28, 27);
            this.btnCertificadoSenha.TabIndex = 4;
            this.btnCertificadoSenha.UseVisualStyleBackColor = false;
            this.btnCertificadoSenha.Click += new System.EventHandler(this.BtnCertificadoSenha_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.DimGray;
            this.label3.Location = new System.Drawing.Point(189, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 20);
            this.label3.TabIndex = 4;
            this.label3.Text = "Senha";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.DimGray;
            this.label1.Location = new System.Drawing.Point(197, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 20);
            this.label1.TabIndex = 3;
            this.label1.Text = "Série";
            // 
            // txtCertificadoSenha
            // 
            this.txtCertificadoSenha.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCertificadoSenha.BackColor = System.Drawing.SystemColors.Window;
            this.txtCertificadoSenha.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCertificadoSenha.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.txtCertificadoSenha.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.txtCertificadoSenha.Location = new System.Drawing.Point(246, 25);
            this.txtCertificadoSenha.MaxLength = 120;
            this.txtCertificadoSenha.Name = "txtCertificadoSenha";
            this.txtCertificadoSenha.PasswordChar = '*';
            this.txtCertificadoSenha.Size = new System.Drawing.Size(452, 27);
            this.txtCertificadoSenha.TabIndex = 3;
            this.txtCertificadoSenha.TrocaBackColorRecebendoFoco = false;
            // 
            // pnlCte
            // 
            this.pnlCte.BackColor = System.Drawing.SystemColors.Window;
            this.pnlCte.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlCte.Controls.Add(this.nudNsuCte);
            this.pnlCte.Controls.Add(this.label6);
            this.pnlCte.Controls.Add(this.ckbSincronizarCTeAutomaticamente);
            this.pnlCte.Controls.Add(this.pictureBox2);
            this.pnlCte.Location = new System.Drawing.Point(98, 157);
            this.pnlCte.Name = "pnlCte";
            this.pnlCte.Size = new System.Drawing.Size(300, 72);
            this.pnlCte.TabIndex = 2;
            this.pnlCte.Visible = false;
            // 
            // nudNsuCte
            // 
            this.nudNsuCte.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.nudNsuCte.Location = new System.Drawing.Point(106, 40);
            this.nudNsuCte.Maximum = new decimal(new int[] {
            -1486618625,
            232830643,
            0,
            0});
            this.nudNsuCte.Name = "nudNsuCte";
            this.nudNsuCte.Size = new System.Drawing.Size(159, 27);
            this.nudNsuCte.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.label6.ForeColor = System.Drawing.Color.DimGray;
            this.label6.Location = new System.Drawing.Point(-306, 42);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(92, 20);
            this.label6.TabIndex = 1;
            this.label6.Text = "Ultimo NSU";
            // 
            // ckbSincronizarCTeAutomaticamente
            // 
            this.ckbSincronizarCTeAutomaticamente.AutoSize = true;
            this.ckbSincronizarCTeAutomaticamente.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.ckbSincronizarCTeAutomaticamente.Location = new System.Drawing.Point(12, 10);
            this.ckbSincronizarCTeAutomaticamente.Name = "ckbSincronizarCTeAutomaticamente";
            this.ckbSincronizarCTeAutomaticamente.Size = new System.Drawing.Size(232, 22);
            this.ckbSincronizarCTeAutomaticamente.TabIndex = 0;
            this.ckbSincronizarCTeAutomaticamente.Text = "Sincronizar automáticamente ?";
            this.ckbSincronizarCTeAutomaticamente.UseVisualStyleBackColor = true;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(245, 8);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(17, 24);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 109;
            this.pictureBox2.TabStop = false;
            // 
            // ckbCte
            // 
            this.ckbCte.AutoSize = true;
            this.ckbCte.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            this.ckbCte.Location = new System.Drawing.Point(14, 174);
            this.ckbCte.Name = "ckbCte";
            this.ckbCte.Size = new System.Drawing.Size(80, 34);
            this.ckbCte.TabIndex = 1;
            this.ckbCte.Text = "CT-e";
            this.ckbCte.UseVisualStyleBackColor = true;
            this.ckbCte.CheckedChanged += new System.EventHandler(this.CkbCte_CheckedChanged);
            // 
            // pnlNfe
            // 
            this.pnlNfe.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlNfe.Controls.Add(this.ckbNfeBaixarXmlComAutorizacaoAutTransp);
            this.pnlNfe.Controls.Add(this.pbxTransp);
            this.pnlNfe.Controls.Add(this.nudNsuNfe);
            this.pnlNfe.Controls.Add(this.label5);
            this.pnlNfe.Controls.Add(this.ckbNfeBaixarXmlComAutorizacaoAutXML);
            this.pnlNfe.Controls.Add(this.ckbSincronizarNFeAutomaticamente);
            this.pnlNfe.Controls.Add(this.pbxVerificarNovasNfeAutomat);
            this.pnlNfe.Controls.Add(this.ckbManifestarCienciaAutomaticamente);
            this.pnlNfe.Controls.Add(this.pbxManifestoAutomat);
            this.pnlNfe.Controls.Add(this.pbxAutXml);
            this.pnlNfe.Location = new System.Drawing.Point(98, 3);
            this.pnlNfe.Name = "pnlNfe";
            this.pnlNfe.Size = new System.Drawing.Size(614, 148);
            this.pnlNfe.TabIndex = 1;
            this.pnlNfe.Visible = false;
            // 
            // ckbNfeBaixarXmlComAutorizacaoAutTransp
            // 
            this.ckbNfeBaixarXmlComAutorizacaoAutTransp.AutoSize = true;
            this.ckbNfeBaixarXmlComAutorizacaoAutTransp.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.ckbNfeBaixarXmlComAutorizacaoAutTransp.Location = new System.Drawing.Point(12, 92);
            this.ckbNfeBaixarXmlComAutorizacaoAutTransp.Name = "ckbNfeBaixarXmlComAutorizacaoAutTransp";
            this.ckbNfeBaixarXmlComAutorizacaoAutTransp.Size = new System.Drawing.Size(499, 22);
            this.ckbNfeBaixarXmlComAutorizacaoAutTransp.TabIndex = 3;
            this.ckbNfeBaixarXmlComAutorizacaoAutTransp.Text = "Baixar XML de terceiros que constar seu CNPJ na TAG <Transporta> ?";
            this.ckbNfeBaixarXmlComAutorizacaoAutTransp.UseVisualStyleBackColor = true;
            // 
            // pbxTransp
            // 
            this.pbxTransp.Image = ((System.Drawing.Image)(resources.GetObject("pbxTransp.Image")));
            this.pbxTransp.Location = new System.Drawing.Point(514, 90);
            this.pbxTransp.Name = "pbxTransp";
            this.pbxTransp.Size = new System.Drawing.Size(17, 24);
            this.pbxTransp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbxTransp.TabIndex = 111;
            this.pbxTransp.TabStop = false;
            this.pbxTransp.Click += new System.EventHandler(this.PbxTransp_Click);
            // 
            // nudNsuNfe
            // 
            this.nudNsuNfe.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.nudNsuNfe.Location = new System.Drawing.Point(106, 116);
            this.nudNsuNfe.Maximum = new decimal(new int[] {
            -1486618625,
            232830643,
            0,
            0});
            this.nudNsuNfe.Name = "nudNsuNfe";
            this.nudNsuNfe.Size = new System.Drawing.Size(159, 27);
            this.nudNsuNfe.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.DimGray;
            this.label5.Location = new System.Drawing.Point(8, 123);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(92, 20);
            this.label5.TabIndex = 3;
            this.label5.Text = "Ultimo NSU";
            // 
            // ckbNfeBaixarXmlComAutorizacaoAutXML
            // 
            this.ckbNfeBaixarXmlComAutorizacaoAutXML.AutoSize = true;
            this.ckbNfeBaixarXmlComAutorizacaoAutXML.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.ckbNfeBaixarXmlComAutorizacaoAutXML.Location = new System.Drawing.Point(12, 66);
            this.ckbNfeBaixarXmlComAutorizacaoAutXML.Name = "ckbNfeBaixarXmlComAutorizacaoAutXML";
            this.ckbNfeBaixarXmlComAutorizacaoAutXML.Size = new System.Drawing.Size(429, 22);
            this.ckbNfeBaixarXmlComAutorizacaoAutXML.TabIndex = 2;
            this.ckbNfeBaixarXmlComAutorizacaoAutXML.Text = "Baixar XML com a autorização do cliente pela tag [AutXML] ?";
            this.ckbNfeBaixarXmlComAutorizacaoAutXML.UseVisualStyleBackColor = true;
            // 
            // ckbSincronizarNFeAutomaticamente
            // 
            this.ckbSincronizarNFeAutomaticamente.AutoSize = true;
            this.ckbSincronizarNFeAutomaticamente.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.ckbSincronizarNFeAutomaticamente.Location = new System.Drawing.Point(12, 10);
            this.ckbSincronizarNFeAutomaticamente.Name = "ckbSincronizarNFeAutomaticamente";
            this.ckbSincronizarNFeAutomaticamente.Size = new System.Drawing.Size(232, 22);
            this.ckbSincronizarNFeAutomaticamente.TabIndex = 0;
            this.ckbSincronizarNFeAutomaticamente.Text = "Sincronizar automáticamente ?";
            this.ckbSincronizarNFeAutomaticamente.UseVisualStyleBackColor = true;
            // 
            // pbxVerificarNovasNfeAutomat
            // 
            this.pbxVerificarNovasNfeAutomat.Image = ((System.Drawing.Image)(resources.GetObject("pbxVerificarNovasNfeAutomat.Image")));
            this.pbxVerificarNovasNfeAutomat.Location = new System.Drawing.Point(245, 8);
            this.pbxVerificarNovasNfeAutomat.Name = "pbxVerificarNovasNfeAutomat";
            this.pbxVerificarNovasNfeAutomat.Size = new System.Drawing.Size(17, 24);
            this.pbxVerificarNovasNfeAutomat.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbxVerificarNovasNfeAutomat.TabIndex = 109;
            this.pbxVerificarNovasNfeAutomat.TabStop = false;
            this.pbxVerificarNovasNfeAutomat.Click += new System.EventHandler(this.PbxVerificarNovasNfeAutomat_Click);
            // 
            // ckbManifestarCienciaAutomaticamente
            // 
            this.ckbManifestarCienciaAutomaticamente.AutoSize = true;
            this.ckbManifestarCienciaAutomaticamente.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.ckbManifestarCienciaAutomaticamente.Location = new System.Drawing.Point(12, 38);
            this.ckbManifestarCienciaAutomaticamente.Name = "ckbManifestarCienciaAutomaticamente";
            this.ckbManifestarCienciaAutomaticamente.Size = new System.Drawing.Size(264, 22);
            this.ckbManifestarCienciaAutomaticamente.TabIndex = 1;
            this.ckbManifestarCienciaAutomaticamente.Text = "Manifestar ciência automaticamente";
            this.ckbManifestarCienciaAutomaticamente.UseVisualStyleBackColor = true;
            this.ckbManifestarCienciaAutomaticamente.CheckedChanged += new System.EventHandler(this.CkbManifestarCienciaAutomaticamente_CheckedChanged);
            // 
            // pbxManifestoAutomat
            // 
            this.pbxManifestoAutomat.Image = ((System.Drawing.Image)(resources.GetObject("pbxManifestoAutomat.Image")));
            this.pbxManifestoAutomat.Location = new System.Drawing.Point(282, 36);
            this.pbxManifestoAutomat.Name = "pbxManifestoAutomat";
            this.pbxManifestoAutomat.Size = new System.Drawing.Size(17, 24);
            this.pbxManifestoAutomat.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbxManifestoAutomat.TabIndex = 108;
            this.pbxManifestoAutomat.TabStop = false;
            this.pbxManifestoAutomat.Click += new System.EventHandler(this.PbxManifestoAutomat_Click);
            // 
            // pbxAutXml
            // 
            this.pbxAutXml.Image = ((System.Drawing.Image)(resources.GetObject("pbxAutXml.Image")));
            this.pbxAutXml.Location = new System.Drawing.Point(442, 64);
            this.pbxAutXml.Name = "pbxAutXml";
            this.pbxAutXml.Size = new System.Drawing.Size(17, 24);
            this.pbxAutXml.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbxAutXml.TabIndex = 107;
            this.pbxAutXml.TabStop = false;
            this.pbxAutXml.Click += new System.EventHandler(this.PbxAutXml_Click);
            // 
            // ckbNfe
            // 
            this.ckbNfe.AutoSize = true;
            this.ckbNfe.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            this.ckbNfe.Location = new System.Drawing.Point(13, 55);
            this.ckbNfe.Name = "ckbNfe";
            this.ckbNfe.Size = new System.Drawing.Size(81, 34);
            this.ckbNfe.TabIndex = 0;
            this.ckbNfe.Text = "NF-e";
            this.ckbNfe.UseVisualStyleBackColor = true;
            this.ckbNfe.CheckedChanged += new System.EventHandler(this.CkbNfe_CheckedChanged);
            // 
            // rdbHomologacao
            // 
            this.rdbHomologacao.AutoSize = true;
            this.rdbHomologacao.BackColor = System.Drawing.Color.Transparent;
            this.rdbHomologacao.FlatAppearance.CheckedBackColor = System.Drawing.Color.DimGray;
            this.rdbHomologacao.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.rdbHomologacao.ForeColor = System.Drawing.Color.DimGray;
            this.rdbHomologacao.Location = new System.Drawing.Point(8, 46);
            this.rdbHomologacao.Name = "rdbHomologacao";
            this.rdbHomologacao.Size = new System.Drawing.Size(113, 21);
            this.rdbHomologacao.TabIndex = 1;
            this.rdbHomologacao.Text = "Homologação";
            this.rdbHomologacao.UseVisualStyleBackColor = false;
            // 
            // rdbProducao
            // 
            this.rdbProducao.AutoSize = true;
            this.rdbProducao.BackColor = System.Drawing.Color.Transparent;
            this.rdbProducao.Checked = true;
            this.rdbProducao.FlatAppearance.CheckedBackColor = System.Drawing.Color.DimGray;
            this.rdbProducao.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.rdbProducao.ForeColor = System.Drawing.Color.DimGray;
            this.rdbProducao.Location = new System.Drawing.Point(8, 24);
            this.rdbProducao.Name = "rdbProducao";
            this.rdbProducao.Size = new System.Drawing.Size(87, 21);
            this.rdbProducao.TabIndex = 0;
            this.rdbProducao.TabStop = true;
            this.rdbProducao.Text = "Produção";
            this.rdbProducao.UseVisualStyleBackColor = false;
            // 
            // cmbUf
            // 
            this.cmbUf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbUf.BackColor = System.Drawing.SystemColors.Window;
            this.cmbUf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUf.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.cmbUf.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.cmbUf.FormattingEnabled = true;
            this.cmbUf.Location = new System.Drawing.Point(693, 72);
            this.cmbUf.Name = "cmbUf";
            this.cmbUf.Size = new System.Drawing.Size(60, 28);
            this.cmbUf.Sorted = true;
            this.cmbUf.TabIndex = 3;
            this.cmbUf.TrocaBackColorRecebendoFoco = false;
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.Color.Transparent;
            this.groupBox4.Controls.Add(this.rdbHomologacao);
            this.groupBox4.Controls.Add(this.rdbProducao);
            this.groupBox4.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.ForeColor = System.Drawing.Color.DimGray;
            this.groupBox4.Location = new System.Drawing.Point(13, 49);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(133, 78);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = " TIPO AMBIENTE";
            // 
            // txtNome
            // 
            this.txtNome.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNome.BackColor = System.Drawing.SystemColors.Window;
            this.txtNome.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNome.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.txtNome.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.txtNome.Location = new System.Drawing.Point(152, 72);
            this.txtNome.MaxLength = 120;
            this.txtNome.Name = "txtNome";
            this.txtNome.Size = new System.Drawing.Size(345, 27);
            this.txtNome.TabIndex = 1;
            this.txtNome.TrocaBackColorRecebendoFoco = false;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.DimGray;
            this.label4.Location = new System.Drawing.Point(152, 49);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 20);
            this.label4.TabIndex = 122;
            this.label4.Text = "Nome *";
            // 
            // lblTipoCliente
            // 
            this.lblTipoCliente.AutoSize = true;
            this.lblTipoCliente.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.lblTipoCliente.ForeColor = System.Drawing.Color.DimGray;
            this.lblTipoCliente.Location = new System.Drawing.Point(499, 49);
            this.lblTipoCliente.Name = "lblTipoCliente";
            this.lblTipoCliente.Size = new System.Drawing.Size(89, 20);
            this.lblTipoCliente.TabIndex = 131;
            this.lblTipoCliente.Text = "CNPJ/CPF *";
            // 
            // tabEmail
            // 
            this.tabEmail.Controls.Add(this.tabPage1);
            this.tabEmail.Controls.Add(this.tabPage2);
            this.tabEmail.Controls.Add(this.tabPage3);
            this.tabEmail.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.tabEmail.Location = new System.Drawing.Point(12, 138);
            this.tabEmail.Name = "tabEmail";
            this.tabEmail.SelectedIndex = 0;
            this.tabEmail.Size = new System.Drawing.Size(741, 267);
            this.tabEmail.TabIndex = 4;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Window;
            this.tabPage1.Controls.Add(this.ckbPGDas);
            this.tabPage1.Controls.Add(this.pnlCte);
            this.tabPage1.Controls.Add(this.ckbNfe);
            this.tabPage1.Controls.Add(this.ckbCte);
            this.tabPage1.Controls.Add(this.pnlNfe);
            this.tabPage1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.tabPage1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.tabPage1.Location = new System.Drawing.Point(4, 30);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(733, 233);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Quais documentos você deseja sincronizar";
            // 
            // ckbPGDas
            // 
            this.ckbPGDas.AutoSize = true;
            this.ckbPGDas.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            this.ckbPGDas.Location = new System.Drawing.Point(612, 174);
            this.ckbPGDas.Name = "ckbPGDas";
            this.ckbPGDas.Size = new System.Drawing.Size(100, 34);
            this.ckbPGDas.TabIndex = 4;
            this.ckbPGDas.Text = "PGDas";
            this.ckbPGDas.UseVisualStyleBackColor = true;
            this.ckbPGDas.CheckedChanged += new System.EventHandler(this.CkbPGDas_CheckedChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Window;
            this.tabPage2.Controls.Add(this.pnlIntegracao);
            this.tabPage2.Controls.Add(this.ckbIntegracaoContabil);
            this.tabPage2.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.tabPage2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.tabPage2.Location = new System.Drawing.Point(4, 30);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(733, 233);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Integração Escrita Fiscal (Zenroren)";
            // 
            // pnlIntegracao
            // 
            this.pnlIntegracao.Controls.Add(this.btnPesquisaEmpresaContabil);
            this.pnlIntegracao.Controls.Add(this.btnFirebirdAvancado);
            this.pnlIntegracao.Controls.Add(this.pnlFirebirdAvancado);
            this.pnlIntegracao.Controls.Add(this.btnTestarConexao);
            this.pnlIntegracao.Controls.Add(this.cmbEmpresaContabil);
            this.pnlIntegracao.Controls.Add(this.btnCarregarEmpresas);
            this.pnlIntegracao.Controls.Add(this.txtCaminhoContabilBd);
            this.pnlIntegracao.Controls.Add(this.label8);
            this.pnlIntegracao.Controls.Add(this.btnLocalizarContabilBd);
            this.pnlIntegracao.Controls.Add(this.label9);
            this.pnlIntegracao.Location = new System.Drawing.Point(6, 43);
            this.pnlIntegracao.Name = "pnlIntegracao";
            this.pnlIntegracao.Size = new System.Drawing.Size(721, 153);
            this.pnlIntegracao.TabIndex = 0;
            this.pnlIntegracao.Visible = false;
            // 
            // btnPesquisaEmpresaContabil
            // 
            this.btnPesquisaEmpresaContabil.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPesquisaEmpresaContabil.Image = ((System.Drawing.Image)(resources.GetObject("btnPesquisaEmpresaContabil.Image")));
            this.btnPesquisaEmpresaContabil.Location = new System.Drawing.Point(690, 11);
            this.btnPesquisaEmpresaContabil.Name = "btnPesquisaEmpresaContabil";
            this.btnPesquisaEmpresaContabil.Size = new System.Drawing.Size(28, 28);
            this.btnPesquisaEmpresaContabil.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnPesquisaEmpresaContabil.TabIndex = 129;
            this.btnPesquisaEmpresaContabil.TabStop = false;
            this.btnPesquisaEmpresaContabil.Tag = "Pesquisar";
            this.btnPesquisaEmpresaContabil.Click += new System.EventHandler(this.BtnPesquisaEmpresaContabil_Click);
            // 
            // btnFirebirdAvancado
            // 
            this.btnFirebirdAvancado.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnFirebirdAvancado.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.btnFirebirdAvancado.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFirebirdAvancado.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFirebirdAvancado.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFirebirdAvancado.ForeColor = System.Drawing.SystemColors.Window;
            this.btnFirebirdAvancado.Location = new System.Drawing.Point(110, 56);
            this.btnFirebirdAvancado.Name = "btnFirebirdAvancado";
            this.btnFirebirdAvancado.Size = new System.Drawing.Size(79, 27);
            this.btnFirebirdAvancado.TabIndex = 1;
            this.btnFirebirdAvancado.Text = "Avançado";
            this.btnFirebirdAvancado.UseVisualStyleBackColor = false;
            this.btnFirebirdAvancado.Click += new System.EventHandler(this.BtnFirebirdAvancado_Click);
            // 
            // pnlFirebirdAvancado
            // 
            this.pnlFirebirdAvancado.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlFirebirdAvancado.Controls.Add(this.label14);
            this.pnlFirebirdAvancado.Controls.Add(this.txtSenhaFirebird);
            this.pnlFirebirdAvancado.Controls.Add(this.txtUsuarioFirebird);
            this.pnlFirebirdAvancado.Controls.Add(this.label13);
            this.pnlFirebirdAvancado.Controls.Add(this.label12);
            this.pnlFirebirdAvancado.Controls.Add(this.label11);
            this.pnlFirebirdAvancado.Controls.Add(this.txtServidor);
            this.pnlFirebirdAvancado.Controls.Add(this.txtPortaFirebird);
            this.pnlFirebirdAvancado.Location = new System.Drawing.Point(12, 89);
            this.pnlFirebirdAvancado.Name = "pnlFirebirdAvancado";
            this.pnlFirebirdAvancado.Size = new System.Drawing.Size(453, 61);
            this.pnlFirebirdAvancado.TabIndex = 5;
            this.pnlFirebirdAvancado.Visible = false;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.label14.ForeColor = System.Drawing.Color.DimGray;
            this.label14.Location = new System.Drawing.Point(314, 6);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(51, 20);
            this.label14.TabIndex = 142;
            this.label14.Text = "Senha";
            // 
            // txtSenhaFirebird
            // 
            this.txtSenhaFirebird.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSenhaFirebird.BackColor = System.Drawing.SystemColors.Window;
            this.txtSenhaFirebird.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSenhaFirebird.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.txtSenhaFirebird.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.txtSenhaFirebird.Location = new System.Drawing.Point(314, 29);
            this.txtSenhaFirebird.MaxLength = 120;
            this.txtSenhaFirebird.Name = "txtSenhaFirebird";
            this.txtSenhaFirebird.PasswordChar = '*';
            this.txtSenhaFirebird.Size = new System.Drawing.Size(134, 27);
            this.txtSenhaFirebird.TabIndex = 3;
            this.txtSenhaFirebird.TrocaBackColorRecebendoFoco = false;
            // 
            // txtUsuarioFirebird
            // 
            this.txtUsuarioFirebird.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUsuarioFirebird.BackColor = System.Drawing.SystemColors.Window;
            this.txtUsuarioFirebird.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUsuarioFirebird.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.txtUsuarioFirebird.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.txtUsuarioFirebird.Location = new System.Drawing.Point(186, 28);
            this.txtUsuarioFirebird.MaxLength = 120;
            this.txtUsuarioFirebird.Name = "txtUsuarioFirebird";
            this.txtUsuarioFirebird.Size = new System.Drawing.Size(122, 27);
            this.txtUsuarioFirebird.TabIndex = 2;
            this.txtUsuarioFirebird.Text = "SYSDBA";
            this.txtUsuarioFirebird.TrocaBackColorRecebendoFoco = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.label13.ForeColor = System.Drawing.Color.DimGray;
            this.label13.Location = new System.Drawing.Point(182, 5);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(63, 20);
            this.label13.TabIndex = 140;
            this.label13.Text = "Usuário";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.label12.ForeColor = System.Drawing.Color.DimGray;
            this.label12.Location = new System.Drawing.Point(129, 5);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(47, 20);
            this.label12.TabIndex = 139;
            this.label12.Text = "Porta";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.label11.ForeColor = System.Drawing.Color.DimGray;
            this.label11.Location = new System.Drawing.Point(8, 5);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(68, 20);
            this.label11.TabIndex = 138;
            this.label11.Text = "Servidor";
            // 
            // txtServidor
            // 
            this.txtServidor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtServidor.BackColor = System.Drawing.SystemColors.Window;
            this.txtServidor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtServidor.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.txtServidor.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.txtServidor.Location = new System.Drawing.Point(9, 29);
            this.txtServidor.MaxLength = 120;
            this.txtServidor.Name = "txtServidor";
            this.txtServidor.Size = new System.Drawing.Size(122, 27);
            this.txtServidor.TabIndex = 0;
            this.txtServidor.Text = "localhost";
            this.txtServidor.TrocaBackColorRecebendoFoco = false;
            // 
            // txtPortaFirebird
            // 
            this.txtPortaFirebird.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPortaFirebird.BackColor = System.Drawing.SystemColors.Window;
            this.txtPortaFirebird.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPortaFirebird.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.txtPortaFirebird.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.txtPortaFirebird.Location = new System.Drawing.Point(137, 29);
            this.txtPortaFirebird.MaxLength = 120;
            this.txtPortaFirebird.Name = "txtPortaFirebird";
            this.txtPortaFirebird.Size = new System.Drawing.Size(43, 27);
            this.txtPortaFirebird.TabIndex = 1;
            this.txtPortaFirebird.Text = "3050";
            this.txtPortaFirebird.TrocaBackColorRecebendoFoco = false;
            // 
            // btnTestarConexao
            // 
            this.btnTestarConexao.AutoSize = true;
            this.btnTestarConexao.BackColor = System.Drawing.Color.DarkGreen;
            this.btnTestarConexao.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTestarConexao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTestarConexao.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTestarConexao.ForeColor = System.Drawing.Color.Gainsboro;
            this.btnTestarConexao.Location = new System.Drawing.Point(583, 94);
            this.btnTestarConexao.Name = "btnTestarConexao";
            this.btnTestarConexao.Size = new System.Drawing.Size(135, 35);
            this.btnTestarConexao.TabIndex = 4;
            this.btnTestarConexao.Text = "Testar Concexão";
            this.btnTestarConexao.UseVisualStyleBackColor = false;
            this.btnTestarConexao.Click += new System.EventHandler(this.BtnTestarConexao_Click);
            // 
            // cmbEmpresaContabil
            // 
            this.cmbEmpresaContabil.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbEmpresaContabil.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbEmpresaContabil.FormattingEnabled = true;
            this.cmbEmpresaContabil.Location = new System.Drawing.Point(110, 11);
            this.cmbEmpresaContabil.Name = "cmbEmpresaContabil";
            this.cmbEmpresaContabil.Size = new System.Drawing.Size(574, 29);
            this.cmbEmpresaContabil.Sorted = true;
            this.cmbEmpresaContabil.TabIndex = 0;
            // 
            // btnCarregarEmpresas
            // 
            this.btnCarregarEmpresas.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnCarregarEmpresas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.btnCarregarEmpresas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCarregarEmpresas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCarregarEmpresas.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCarregarEmpresas.ForeColor = System.Drawing.SystemColors.Window;
            this.btnCarregarEmpresas.Location = new System.Drawing.Point(592, 13);
            this.btnCarregarEmpresas.Name = "btnCarregarEmpresas";
            this.btnCarregarEmpresas.Size = new System.Drawing.Size(126, 27);
            this.btnCarregarEmpresas.TabIndex = 128;
            this.btnCarregarEmpresas.Text = "Carregar Empresas";
            this.btnCarregarEmpresas.UseVisualStyleBackColor = false;
            this.btnCarregarEmpresas.Visible = false;
            this.btnCarregarEmpresas.Click += new System.EventHandler(this.BtnCarregarEmpresas_Click);
            // 
            // txtCaminhoContabilBd
            // 
            this.txtCaminhoContabilBd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCaminhoContabilBd.BackColor = System.Drawing.SystemColors.Window;
            this.txtCaminhoContabilBd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCaminhoContabilBd.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.txtCaminhoContabilBd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.txtCaminhoContabilBd.Location = new System.Drawing.Point(191, 56);
            this.txtCaminhoContabilBd.MaxLength = 120;
            this.txtCaminhoContabilBd.Name = "txtCaminhoContabilBd";
            this.txtCaminhoContabilBd.Size = new System.Drawing.Size(493, 27);
            this.txtCaminhoContabilBd.TabIndex = 2;
            this.txtCaminhoContabilBd.TrocaBackColorRecebendoFoco = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.label8.ForeColor = System.Drawing.Color.DimGray;
            this.label8.Location = new System.Drawing.Point(8, 58);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(96, 20);
            this.label8.TabIndex = 124;
            this.label8.Text = "Caminho BD";
            // 
            // btnLocalizarContabilBd
            // 
            this.btnLocalizarContabilBd.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnLocalizarContabilBd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.btnLocalizarContabilBd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLocalizarContabilBd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLocalizarContabilBd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLocalizarContabilBd.ForeColor = System.Drawing.SystemColors.Window;
            this.btnLocalizarContabilBd.Location = new System.Drawing.Point(690, 56);
            this.btnLocalizarContabilBd.Name = "btnLocalizarContabilBd";
            this.btnLocalizarContabilBd.Size = new System.Drawing.Size(28, 27);
            this.btnLocalizarContabilBd.TabIndex = 3;
            this.btnLocalizarContabilBd.Text = "...";
            this.btnLocalizarContabilBd.UseVisualStyleBackColor = false;
            this.btnLocalizarContabilBd.Click += new System.EventHandler(this.BtnLocalizarContabilBd_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.label9.ForeColor = System.Drawing.Color.DimGray;
            this.label9.Location = new System.Drawing.Point(8, 13);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(69, 20);
            this.label9.TabIndex = 127;
            this.label9.Text = "Empresa";
            // 
            // ckbIntegracaoContabil
            // 
            this.ckbIntegracaoContabil.AutoSize = true;
            this.ckbIntegracaoContabil.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.ckbIntegracaoContabil.Location = new System.Drawing.Point(18, 14);
            this.ckbIntegracaoContabil.Name = "ckbIntegracaoContabil";
            this.ckbIntegracaoContabil.Size = new System.Drawing.Size(227, 22);
            this.ckbIntegracaoContabil.TabIndex = 0;
            this.ckbIntegracaoContabil.Text = "Integrar com a Escrita Fiscal ?";
            this.ckbIntegracaoContabil.UseVisualStyleBackColor = true;
            this.ckbIntegracaoContabil.CheckedChanged += new System.EventHandler(this.CkbIntegracaoContabil_CheckedChanged);
            this.ckbIntegracaoContabil.Click += new System.EventHandler(this.CkbIntegracaoContabil_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.label16);
            this.tabPage3.Controls.Add(this.btnCteSaida);
            this.tabPage3.Controls.Add(this.txtCaminhoCteSaida);
            this.tabPage3.Controls.Add(this.label15);
            this.tabPage3.Controls.Add(this.btnNfeSaida);
            this.tabPage3.Controls.Add(this.txtCaminhoNfeSaida);
            this.tabPage3.Location = new System.Drawing.Point(4, 30);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(733, 233);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Xml\'s Saídas";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.label16.ForeColor = System.Drawing.Color.DimGray;
            this.label16.Location = new System.Drawing.Point(5, 56);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(107, 20);
            this.label16.TabIndex = 128;
            this.label16.Text = "Caminho CT-e";
            // 
            // btnCteSaida
            // 
            this.btnCteSaida.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnCteSaida.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.btnCteSaida.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCteSaida.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCteSaida.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCteSaida.ForeColor = System.Drawing.SystemColors.Window;
            this.btnCteSaida.Location = new System.Drawing.Point(698, 53);
            this.btnCteSaida.Name = "btnCteSaida";
            this.btnCteSaida.Size = new System.Drawing.Size(28, 27);
            this.btnCteSaida.TabIndex = 127;
            this.btnCteSaida.Text = "...";
            this.btnCteSaida.UseVisualStyleBackColor = false;
            this.btnCteSaida.Click += new System.EventHandler(this.BtnCteSaida_Click);
            // 
            // txtCaminhoCteSaida
            // 
            this.txtCaminhoCteSaida.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCaminhoCteSaida.BackColor = System.Drawing.SystemColors.Window;
            this.txtCaminhoCteSaida.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCaminhoCteSaida.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.txtCaminhoCteSaida.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.txtCaminhoCteSaida.Location = new System.Drawing.Point(120, 52);
            this.txtCaminhoCteSaida.MaxLength = 120;
            this.txtCaminhoCteSaida.Name = "txtCaminhoCteSaida";
            this.txtCaminhoCteSaida.Size = new System.Drawing.Size(574, 27);
            this.txtCaminhoCteSaida.TabIndex = 126;
            this.txtCaminhoCteSaida.TrocaBackColorRecebendoFoco = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.label15.ForeColor = System.Drawing.Color.DimGray;
            this.label15.Location = new System.Drawing.Point(6, 23);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(109, 20);
            this.label15.TabIndex = 125;
            this.label15.Text = "Caminho NF-e";
            // 
            // btnNfeSaida
            // 
            this.btnNfeSaida.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnNfeSaida.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.btnNfeSaida.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNfeSaida.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNfeSaida.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNfeSaida.ForeColor = System.Drawing.SystemColors.Window;
            this.btnNfeSaida.Location = new System.Drawing.Point(699, 20);
            this.btnNfeSaida.Name = "btnNfeSaida";
            this.btnNfeSaida.Size = new System.Drawing.Size(28, 27);
            this.btnNfeSaida.TabIndex = 124;
            this.btnNfeSaida.Text = "...";
            this.btnNfeSaida.UseVisualStyleBackColor = false;
            this.btnNfeSaida.Click += new System.EventHandler(this.BtnNfeSaida_Click);
            // 
            // txtCaminhoNfeSaida
            // 
            this.txtCaminhoNfeSaida.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCaminhoNfeSaida.BackColor = System.Drawing.SystemColors.Window;
            this.txtCaminhoNfeSaida.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCaminhoNfeSaida.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.txtCaminhoNfeSaida.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.txtCaminhoNfeSaida.Location = new System.Drawing.Point(121, 19);
            this.txtCaminhoNfeSaida.MaxLength = 120;
            this.txtCaminhoNfeSaida.Name = "txtCaminhoNfeSaida";
            this.txtCaminhoNfeSaida.Size = new System.Drawing.Size(574, 27);
            this.txtCaminhoNfeSaida.TabIndex = 123;
            this.txtCaminhoNfeSaida.TrocaBackColorRecebendoFoco = false;
            // 
            // ptbEmailDas
            // 
            this.ptbEmailDas.Image = ((System.Drawing.Image)(resources.GetObject("ptbEmailDas.Image")));
            this.ptbEmailDas.Location = new System.Drawing.Point(736, 108);
            this.ptbEmailDas.Name = "ptbEmailDas";
            this.ptbEmailDas.Size = new System.Drawing.Size(17, 24);
            this.ptbEmailDas.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.ptbEmailDas.TabIndex = 109;
            this.ptbEmailDas.TabStop = false;
            this.ptbEmailDas.Click += new System.EventHandler(this.PtbEmailDas_Click);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.label17.ForeColor = System.Drawing.Color.DimGray;
            this.label17.Location = new System.Drawing.Point(152, 107);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(53, 20);
            this.label17.TabIndex = 133;
            this.label17.Text = "E-mail";
            this.label17.Click += new System.EventHandler(this.InfoEmails_Click);
            // 
            // txtEmail
            // 
            this.txtEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEmail.BackColor = System.Drawing.SystemColors.Window;
            this.txtEmail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEmail.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.txtEmail.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.txtEmail.Location = new System.Drawing.Point(211, 105);
            this.txtEmail.MaxLength = 0;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(517, 27);
            this.txtEmail.TabIndex = 132;
            this.txtEmail.TrocaBackColorRecebendoFoco = false;
            // 
            // FrmEmpresaCadastro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(770, 599);
            this.ControlBox = false;
            this.Controls.Add(this.ptbEmailDas);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.tabEmail);
            this.Controls.Add(this.lblTipoCliente);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtNome);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.cmbUf);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.txtCpfCnpj);
            this.Controls.Add(this.pnlTopo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Name = "FrmEmpresaCadastro";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmEmpresaCadastro_KeyDown);
            this.pnlTopo.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlCte.ResumeLayout(false);
            this.pnlCte.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNsuCte)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.pnlNfe.ResumeLayout(false);
            this.pnlNfe.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxTransp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNsuNfe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxVerificarNovasNfeAutomat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxManifestoAutomat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxAutXml)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tabEmail.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.pnlIntegracao.ResumeLayout(false);
            this.pnlIntegracao.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPesquisaEmpresaContabil)).EndInit();
            this.pnlFirebirdAvancado.ResumeLayout(false);
            this.pnlFirebirdAvancado.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptbEmailDas)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MaskedTextBox txtCpfCnpj;
        private System.Windows.Forms.Panel pnlTopo;
        private System.Windows.Forms.Label lblTituloForm;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblQtdRegistros;
        private System.Windows.Forms.Button btnFechar;
        private System.Windows.Forms.Button btnSalvar;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox groupBox2;
        private MiteZa.SisTextBox txtCertificadoSenha;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnCertificadoSenha;
        private System.Windows.Forms.Button btnCertificadoCaminho;
        private System.Windows.Forms.Button btnCertificadoSerie;
        private MiteZa.SisTextBox txtCertificadoSerie;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.RadioButton rdbA1;
        private System.Windows.Forms.CheckBox ckbSincronizarNFeAutomaticamente;
        private System.Windows.Forms.RadioButton rdbHomologacao;
        private System.Windows.Forms.RadioButton rdbA3;
        private System.Windows.Forms.RadioButton rdbProducao;
        private System.Windows.Forms.CheckBox ckbManifestarCienciaAutomaticamente;
        private System.Windows.Forms.CheckBox ckbNfeBaixarXmlComAutorizacaoAutXML;
        private System.Windows.Forms.PictureBox pbxAutXml;
        private System.Windows.Forms.PictureBox pbxVerificarNovasNfeAutomat;
        private System.Windows.Forms.PictureBox pbxManifestoAutomat;
        private MiteZa.SisComboBox cmbUf;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label2;
        private MiteZa.SisTextBox txtCertificadoCaminho;
        private System.Windows.Forms.CheckBox ckbNfe;
        private System.Windows.Forms.Panel pnlNfe;
        private System.Windows.Forms.Panel pnlCte;
        private System.Windows.Forms.CheckBox ckbCte;
        private System.Windows.Forms.CheckBox ckbSincronizarCTeAutomaticamente;
        private System.Windows.Forms.PictureBox pictureBox2;
        private MiteZa.SisTextBox txtNome;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblTipoCliente;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown nudNsuNfe;
        private System.Windows.Forms.NumericUpDown nudNsuCte;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DateTimePicker dtpCertValidade;
        private System.Windows.Forms.TabControl tabEmail;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button btnLocalizarContabilBd;
        private System.Windows.Forms.Label label8;
        private MiteZa.SisTextBox txtCaminhoContabilBd;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel pnlIntegracao;
        private System.Windows.Forms.CheckBox ckbIntegracaoContabil;
        private System.Windows.Forms.Button btnCarregarEmpresas;
        private System.Windows.Forms.ComboBox cmbEmpresaContabil;
        private System.Windows.Forms.Button btnTestarConexao;
        private System.Windows.Forms.RadioButton rdbA1Arquivo;
        private System.Windows.Forms.CheckBox ckbNfeBaixarXmlComAutorizacaoAutTransp;
        private System.Windows.Forms.PictureBox pbxTransp;
        private System.Windows.Forms.Panel pnlFirebirdAvancado;
        private System.Windows.Forms.Button btnFirebirdAvancado;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private MiteZa.SisTextBox txtServidor;
        private MiteZa.SisTextBox txtPortaFirebird;
        private System.Windows.Forms.Label label14;
        private MiteZa.SisTextBox txtSenhaFirebird;
        private MiteZa.SisTextBox txtUsuarioFirebird;
        private System.Windows.Forms.PictureBox btnPesquisaEmpresaContabil;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button btnNfeSaida;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button btnCteSaida;
        private MiteZa.SisTextBox txtCaminhoCteSaida;
        private System.Windows.Forms.Label label15;
        private MiteZa.SisTextBox txtCaminhoNfeSaida;
        private System.Windows.Forms.CheckBox ckbPGDas;
        private System.Windows.Forms.PictureBox ptbEmailDas;
        private System.Windows.Forms.Label label17;
        private MiteZa.SisTextBox txtEmail;
    }
}
