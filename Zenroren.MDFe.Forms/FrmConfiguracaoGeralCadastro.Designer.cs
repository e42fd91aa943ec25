namespace Zenroren.MDFe.Forms
{
    partial class FrmConfiguracaoGeralCadastro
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConfiguracaoGeralCadastro));
            this.cmbTimeOut = new MiteZa.SisComboBox();
            this.txtCaminhoSchemas = new MiteZa.SisTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblQtdRegistros = new System.Windows.Forms.Label();
            this.btnFechar = new System.Windows.Forms.Button();
            this.btnSalvar = new System.Windows.Forms.Button();
            this.lblTituloForm = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCaminhoSalvarXml = new MiteZa.SisTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnlTopo = new System.Windows.Forms.Panel();
            this.btnCloseHeader = new System.Windows.Forms.Button();
            this.cmbSeguranca = new MiteZa.SisComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnNavegarSchemas = new System.Windows.Forms.Button();
            this.btnNavegarXmls = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.ckbSempreVisualizarNaBarraTarefas = new System.Windows.Forms.CheckBox();
            this.pbxSempreVisualizarNaBarraTarefas = new System.Windows.Forms.PictureBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtEmails = new MiteZa.SisTextBox();
            this.ckbEmailAutomatico = new System.Windows.Forms.CheckBox();
            this.infoEmailAutomatico = new System.Windows.Forms.PictureBox();
            this.infoEmails = new System.Windows.Forms.PictureBox();
            this.ckbSalvarTodosDfesBaixados = new System.Windows.Forms.CheckBox();
            this.infoTodosDfes = new System.Windows.Forms.PictureBox();
            this.ckbIniciarJuntoComWindows = new System.Windows.Forms.CheckBox();
            this.btnNavegarDas = new System.Windows.Forms.Button();
            this.txtCaminhoDas = new MiteZa.SisTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblConfigEmail = new System.Windows.Forms.Label();
            this.ckbForcarVisualizarZenrorenId = new System.Windows.Forms.CheckBox();
            this.pbxForcarVisuzZenrorenId = new System.Windows.Forms.PictureBox();
            this.panel3.SuspendLayout();
            this.pnlTopo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxSempreVisualizarNaBarraTarefas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoEmailAutomatico)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoEmails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoTodosDfes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxForcarVisuzZenrorenId)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbTimeOut
            // 
            this.cmbTimeOut.BackColor = System.Drawing.SystemColors.Window;
            this.cmbTimeOut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTimeOut.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.cmbTimeOut.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbTimeOut.FormattingEnabled = true;
            this.cmbTimeOut.Location = new System.Drawing.Point(13, 264);
            this.cmbTimeOut.Name = "cmbTimeOut";
            this.cmbTimeOut.Size = new System.Drawing.Size(281, 28);
            this.cmbTimeOut.TabIndex = 4;
            this.cmbTimeOut.TrocaBackColorRecebendoFoco = false;
            // 
            // txtCaminhoSchemas
            // 
            this.txtCaminhoSchemas.BackColor = System.Drawing.SystemColors.Window;
            this.txtCaminhoSchemas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCaminhoSchemas.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.txtCaminhoSchemas.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.txtCaminhoSchemas.Location = new System.Drawing.Point(12, 140);
            this.txtCaminhoSchemas.MaxLength = 50;
            this.txtCaminhoSchemas.Name = "txtCaminhoSchemas";
            this.txtCaminhoSchemas.Size = new System.Drawing.Size(546, 27);
            this.txtCaminhoSchemas.TabIndex = 2;
            this.txtCaminhoSchemas.TrocaBackColorRecebendoFoco = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.DimGray;
            this.label1.Location = new System.Drawing.Point(8, 117);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(210, 20);
            this.label1.TabIndex = 157;
            this.label1.Text = "Caminho arquivos schemas *";
            // 
            // lblQtdRegistros
            // 
            this.lblQtdRegistros.AutoSize = true;
            this.lblQtdRegistros.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.btnFechar.Location = new System.Drawing.Point(474, 10);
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
            this.btnSalvar.Location = new System.Drawing.Point(348, 10);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(120, 35);
            this.btnSalvar.TabIndex = 0;
            this.btnSalvar.Text = "Salvar";
            this.btnSalvar.UseVisualStyleBackColor = false;
            this.btnSalvar.Click += new System.EventHandler(this.BtnSalvar_Click);
            // 
            // lblTituloForm
            // 
            this.lblTituloForm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.lblTituloForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTituloForm.Font = new System.Drawing.Font("Segoe UI", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTituloForm.ForeColor = System.Drawing.SystemColors.Window;
            this.lblTituloForm.Location = new System.Drawing.Point(0, 0);
            this.lblTituloForm.Name = "lblTituloForm";
            this.lblTituloForm.Size = new System.Drawing.Size(607, 38);
            this.lblTituloForm.TabIndex = 0;
            this.lblTituloForm.Text = " Configurações";
            this.lblTituloForm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.DimGray;
            this.label2.Location = new System.Drawing.Point(9, 241);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 20);
            this.label2.TabIndex = 158;
            this.label2.Text = "Time out *";
            // 
            // txtCaminhoSalvarXml
            // 
            this.txtCaminhoSalvarXml.BackColor = System.Drawing.SystemColors.Window;
            this.txtCaminhoSalvarXml.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCaminhoSalvarXml.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.txtCaminhoSalvarXml.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.txtCaminhoSalvarXml.Location = new System.Drawing.Point(12, 78);
            this.txtCaminhoSalvarXml.MaxLength = 120;
            this.txtCaminhoSalvarXml.Name = "txtCaminhoSalvarXml";
            this.txtCaminhoSalvarXml.Size = new System.Drawing.Size(546, 27);
            this.txtCaminhoSalvarXml.TabIndex = 0;
            this.txtCaminhoSalvarXml.TrocaBackColorRecebendoFoco = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.DimGray;
            this.label7.Location = new System.Drawing.Point(9, 55);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(182, 20);
            this.label7.TabIndex = 152;
            this.label7.Text = "Salvar arquivos xml em *";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Gainsboro;
            this.panel3.Controls.Add(this.lblQtdRegistros);
            this.panel3.Controls.Add(this.btnFechar);
            this.panel3.Controls.Add(this.btnSalvar);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 578);
            this.panel3.Margin = new System.Windows.Forms.Padding(4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(609, 57);
            this.panel3.TabIndex = 6;
            // 
            // pnlTopo
            // 
            this.pnlTopo.BackColor = System.Drawing.Color.DarkGray;
            this.pnlTopo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTopo.Controls.Add(this.btnCloseHeader);
            this.pnlTopo.Controls.Add(this.lblTituloForm);
            this.pnlTopo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopo.Location = new System.Drawing.Point(0, 0);
            this.pnlTopo.Name = "pnlTopo";
            this.pnlTopo.Size = new System.Drawing.Size(609, 40);
            this.pnlTopo.TabIndex = 151;
            // 
            // btnCloseHeader
            // 
            this.btnCloseHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCloseHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.btnCloseHeader.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCloseHeader.FlatAppearance.BorderSize = 0;
            this.btnCloseHeader.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnCloseHeader.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Red;
            this.btnCloseHeader.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCloseHeader.Image = ((System.Drawing.Image)(resources.GetObject("btnCloseHeader.Image")));
            this.btnCloseHeader.Location = new System.Drawing.Point(564, 2);
            this.btnCloseHeader.Name = "btnCloseHeader";
            this.btnCloseHeader.Size = new System.Drawing.Size(40, 34);
            this.btnCloseHeader.TabIndex = 1;
            this.btnCloseHeader.UseVisualStyleBackColor = false;
            this.btnCloseHeader.Click += new System.EventHandler(this.BtnCloseHeader_Click);
            // 
            // cmbSeguranca
            // 
            this.cmbSeguranca.BackColor = System.Drawing.SystemColors.Window;
            this.cmbSeguranca.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSeguranca.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.cmbSeguranca.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbSeguranca.FormattingEnabled = true;
            this.cmbSeguranca.Location = new System.Drawing.Point(300, 264);
            this.cmbSeguranca.Name = "cmbSeguranca";
            this.cmbSeguranca.Size = new System.Drawing.Size(292, 28);
            this.cmbSeguranca.TabIndex = 5;
            this.cmbSeguranca.TrocaBackColorRecebendoFoco = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.DimGray;
            this.label3.Location = new System.Drawing.Point(296, 241);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(164, 20);
            this.label3.TabIndex = 160;
            this.label3.Text = "Protocolo Segurança *";
            // 
            // btnNavegarSchemas
            // 
            this.btnNavegarSchemas.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnNavegarSchemas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.btnNavegarSchemas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNavegarSchemas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNavegarSchemas.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNavegarSchemas.ForeColor = System.Drawing.SystemColors.Window;
            this.btnNavegarSchemas.Location = new System.Drawing.Point(563, 139);
            this.btnNavegarSchemas.Name = "btnNavegarSchemas";
            this.btnNavegarSchemas.Size = new System.Drawing.Size(28, 27);
            this.btnNavegarSchemas.TabIndex = 3;
            this.btnNavegarSchemas.Text = "...";
            this.btnNavegarSchemas.UseVisualStyleBackColor = false;
            this.btnNavegarSchemas.Click += new System.EventHandler(this.BtnNavegarSchemas_Click);
            // 
            // btnNavegarXmls
            // 
            this.btnNavegarXmls.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnNavegarXmls.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.btnNavegarXmls.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNavegarXmls.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNavegarXmls.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNavegarXmls.ForeColor = System.Drawing.SystemColors.Window;
            this.btnNavegarXmls.Location = new System.Drawing.Point(563, 77);
            this.btnNavegarXmls.Name = "btnNavegarXmls";
            this.btnNavegarXmls.Size = new System.Drawing.Size(28, 27);
            this.btnNavegarXmls.TabIndex = 1;
            this.btnNavegarXmls.Text = "...";
            this.btnNavegarXmls.UseVisualStyleBackColor = false;
            this.btnNavegarXmls.Click += new System.EventHandler(this.BtnNavegarXmls_Click);
            // 
            // ckbSempreVisualizarNaBarraTarefas
            // 
            this.ckbSempreVisualizarNaBarraTarefas.AutoSize = true;
            this.ckbSempreVisualizarNaBarraTarefas.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.ckbSempreVisualizarNaBarraTarefas.Location = new System.Drawing.Point(11, 335);
            this.ckbSempreVisualizarNaBarraTarefas.Name = "ckbSempreVisualizarNaBarraTarefas";
            this.ckbSempreVisualizarNaBarraTarefas.Size = new System.Drawing.Size(283, 22);
            this.ckbSempreVisualizarNaBarraTarefas.TabIndex = 161;
            this.ckbSempreVisualizarNaBarraTarefas.Text = "Sempre visualizar na barra de tarefas ?";
            this.ckbSempreVisualizarNaBarraTarefas.UseVisualStyleBackColor = true;
            // 
            // pbxSempreVisualizarNaBarraTarefas
            // 
            this.pbxSempreVisualizarNaBarraTarefas.Image = ((System.Drawing.Image)(resources.GetObject("pbxSempreVisualizarNaBarraTarefas.Image")));
            this.pbxSempreVisualizarNaBarraTarefas.Location = new System.Drawing.Point(300, 333);
            this.pbxSempreVisualizarNaBarraTarefas.Name = "pbxSempreVisualizarNaBarraTarefas";
            this.pbxSempreVisualizarNaBarraTarefas.Size = new System.Drawing.Size(17, 24);
            this.pbxSempreVisualizarNaBarraTarefas.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbxSempreVisualizarNaBarraTarefas.TabIndex = 162;
            this.pbxSempreVisualizarNaBarraTarefas.TabStop = false;
            this.pbxSempreVisualizarNaBarraTarefas.Click += new System.EventHandler(this.PbxSempreVisualizarNaBarraTarefas_Click);
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.label11.ForeColor = System.Drawing.Color.DimGray;
            this.label11.Location = new System.Drawing.Point(8, 395);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(72, 20);
            this.label11.TabIndex = 165;
            this.label11.Text = "E-mail(s)";
            // 
            // txtEmails
            // 
            this.txtEmails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEmails.BackColor = System.Drawing.SystemColors.Window;
            this.txtEmails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEmails.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.txtEmails.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.txtEmails.Location = new System.Drawing.Point(12, 418);
            this.txtEmails.MaxLength = 120;
            this.txtEmails.Multiline = true;
            this.txtEmails.Name = "txtEmails";
            this.txtEmails.Size = new System.Drawing.Size(579, 144);
            this.txtEmails.TabIndex = 164;
            this.txtEmails.TrocaBackColorRecebendoFoco = false;
            // 
            // ckbEmailAutomatico
            // 
            this.ckbEmailAutomatico.AutoSize = true;
            this.ckbEmailAutomatico.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.ckbEmailAutomatico.Location = new System.Drawing.Point(12, 365);
            this.ckbEmailAutomatico.Name = "ckbEmailAutomatico";
            this.ckbEmailAutomatico.Size = new System.Drawing.Size(250, 22);
            this.ckbEmailAutomatico.TabIndex = 163;
            this.ckbEmailAutomatico.Text = "Enviar e-mails automaticamente ?";
            this.ckbEmailAutomatico.UseVisualStyleBackColor = true;
            // 
            // infoEmailAutomatico
            // 
            this.infoEmailAutomatico.Image = ((System.Drawing.Image)(resources.GetObject("infoEmailAutomatico.Image")));
            this.infoEmailAutomatico.Location = new System.Drawing.Point(264, 363);
            this.infoEmailAutomatico.Name = "infoEmailAutomatico";
            this.infoEmailAutomatico.Size = new System.Drawing.Size(17, 24);
            this.infoEmailAutomatico.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.infoEmailAutomatico.TabIndex = 167;
            this.infoEmailAutomatico.TabStop = false;
            this.infoEmailAutomatico.Click += new System.EventHandler(this.InfoEmailAutomatico_Click);
            // 
            // infoEmails
            // 
            this.infoEmails.Image = ((System.Drawing.Image)(resources.GetObject("infoEmails.Image")));
            this.infoEmails.Location = new System.Drawing.Point(81, 394);
            this.infoEmails.Name = "infoEmails";
            this.infoEmails.Size = new System.Drawing.Size(17, 24);
            this.infoEmails.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.infoEmails.TabIndex = 168;
            this.infoEmails.TabStop = false;
            this.infoEmails.Click += new System.EventHandler(this.InfoEmails_Click);
            // 
            // ckbSalvarTodosDfesBaixados
            // 
            this.ckbSalvarTodosDfesBaixados.AutoSize = true;
            this.ckbSalvarTodosDfesBaixados.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.ckbSalvarTodosDfesBaixados.Location = new System.Drawing.Point(265, 55);
            this.ckbSalvarTodosDfesBaixados.Name = "ckbSalvarTodosDfesBaixados";
            this.ckbSalvarTodosDfesBaixados.Size = new System.Drawing.Size(280, 22);
            this.ckbSalvarTodosDfesBaixados.TabIndex = 169;
            this.ckbSalvarTodosDfesBaixados.Text = "Baixar todos Dfes, incluisive eventos ?";
            this.ckbSalvarTodosDfesBaixados.UseVisualStyleBackColor = true;
            // 
            // infoTodosDfes
            // 
            this.infoTodosDfes.Image = ((System.Drawing.Image)(resources.GetObject("infoTodosDfes.Image")));
            this.infoTodosDfes.Location = new System.Drawing.Point(541, 53);
            this.infoTodosDfes.Name = "infoTodosDfes";
            this.infoTodosDfes.Size = new System.Drawing.Size(17, 24);
            this.infoTodosDfes.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.infoTodosDfes.TabIndex = 170;
            this.infoTodosDfes.TabStop = false;
            this.infoTodosDfes.Click += new System.EventHandler(this.InfoTodosDfes_Click);
            // 
            // ckbIniciarJuntoComWindows
            // 
            this.ckbIniciarJuntoComWindows.AutoSize = true;
            this.ckbIniciarJuntoComWindows.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.ckbIniciarJuntoComWindows.Location = new System.Drawing.Point(371, 390);
            this.ckbIniciarJuntoComWindows.Name = "ckbIniciarJuntoComWindows";
            this.ckbIniciarJuntoComWindows.Size = new System.Drawing.Size(209, 22);
            this.ckbIniciarJuntoComWindows.TabIndex = 171;
            this.ckbIniciarJuntoComWindows.Text = "Iniciar junto com windows ?";
            this.ckbIniciarJuntoComWindows.UseVisualStyleBackColor = true;
            this.ckbIniciarJuntoComWindows.Visible = false;
            this.ckbIniciarJuntoComWindows.CheckedChanged += new System.EventHandler(this.CkbIniciarJuntoComWindows_CheckedChanged);
            // 
            // btnNavegarDas
            // 
            this.btnNavegarDas.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnNavegarDas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.btnNavegarDas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNavegarDas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNavegarDas.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNavegarDas.ForeColor = System.Drawing.SystemColors.Window;
            this.btnNavegarDas.Location = new System.Drawing.Point(564, 201);
            this.btnNavegarDas.Name = "btnNavegarDas";
            this.btnNavegarDas.Size = new System.Drawing.Size(28, 27);
            this.btnNavegarDas.TabIndex = 173;
            this.btnNavegarDas.Text = "...";
            this.btnNavegarDas.UseVisualStyleBackColor = false;
            this.btnNavegarDas.Visible = false;
            this.btnNavegarDas.Click += new System.EventHandler(this.BtnNavegarDas_Click);
            // 
            // txtCaminhoDas
            // 
            this.txtCaminhoDas.BackColor = System.Drawing.SystemColors.Window;
            this.txtCaminhoDas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCaminhoDas.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.txtCaminhoDas.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.txtCaminhoDas.Location = new System.Drawing.Point(13, 202);
            this.txtCaminhoDas.MaxLength = 50;
            this.txtCaminhoDas.Name = "txtCaminhoDas";
            this.txtCaminhoDas.Size = new System.Drawing.Size(546, 27);
            this.txtCaminhoDas.TabIndex = 172;
            this.txtCaminhoDas.TrocaBackColorRecebendoFoco = false;
            this.txtCaminhoDas.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.DimGray;
            this.label4.Location = new System.Drawing.Point(9, 179);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(269, 20);
            this.label4.TabIndex = 174;
            this.label4.Text = "Caminho downloads arquivos PGDAS";
            this.label4.Visible = false;
            // 
            // lblConfigEmail
            // 
            this.lblConfigEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblConfigEmail.AutoSize = true;
            this.lblConfigEmail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblConfigEmail.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.lblConfigEmail.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lblConfigEmail.Location = new System.Drawing.Point(12, 299);
            this.lblConfigEmail.Name = "lblConfigEmail";
            this.lblConfigEmail.Size = new System.Drawing.Size(314, 20);
            this.lblConfigEmail.TabIndex = 175;
            this.lblConfigEmail.Text = "Clique aqui, para configurar conta de e-mail";
            this.lblConfigEmail.Click += new System.EventHandler(this.LblConfigEmail_Click);
            // 
            // ckbForcarVisualizarZenrorenId
            // 
            this.ckbForcarVisualizarZenrorenId.AutoSize = true;
            this.ckbForcarVisualizarZenrorenId.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F);
            this.ckbForcarVisualizarZenrorenId.Location = new System.Drawing.Point(348, 335);
            this.ckbForcarVisualizarZenrorenId.Name = "ckbForcarVisualizarZenrorenId";
            this.ckbForcarVisualizarZenrorenId.Size = new System.Drawing.Size(223, 22);
            this.ckbForcarVisualizarZenrorenId.TabIndex = 176;
            this.ckbForcarVisualizarZenrorenId.Text = "Forçar Visualização Zenroren ID";
            this.ckbForcarVisualizarZenrorenId.UseVisualStyleBackColor = true;
            // 
            // pbxForcarVisuzZenrorenId
            // 
            this.pbxForcarVisuzZenrorenId.Image = ((System.Drawing.Image)(resources.GetObject("pbxForcarVisuzZenrorenId.Image")));
            this.pbxForcarVisuzZenrorenId.Location = new System.Drawing.Point(574, 333);
            this.pbxForcarVisuzZenrorenId.Name = "pbxForcarVisuzZenrorenId";
            this.pbxForcarVisuzZenrorenId.Size = new System.Drawing.Size(17, 24);
            this.pbxForcarVisuzZenrorenId.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbxForcarVisuzZenrorenId.TabIndex = 177;
            this.pbxForcarVisuzZenrorenId.TabStop = false;
            this.pbxForcarVisuzZenrorenId.Click += new System.EventHandler(this.PbxForcarVisuzZenrorenId_Click);
            // 
            // FrmConfiguracaoGeralCadastro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(609, 635);
            this.ControlBox = false;
            this.Controls.Add(this.pbxForcarVisuzZenrorenId);
            this.Controls.Add(this.ckbForcarVisualizarZenrorenId);
            this.Controls.Add(this.lblConfigEmail);
            this.Controls.Add(this.btnNavegarDas);
            this.Controls.Add(this.txtCaminhoDas);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.ckbIniciarJuntoComWindows);
            this.Controls.Add(this.infoTodosDfes);
            this.Controls.Add(this.ckbSalvarTodosDfesBaixados);
            this.Controls.Add(this.infoEmails);
            this.Controls.Add(this.infoEmailAutomatico);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.txtEmails);
            this.Controls.Add(this.ckbEmailAutomatico);
            this.Controls.Add(this.ckbSempreVisualizarNaBarraTarefas);
            this.Controls.Add(this.pbxSempreVisualizarNaBarraTarefas);
            this.Controls.Add(this.btnNavegarXmls);
            this.Controls.Add(this.btnNavegarSchemas);
            this.Controls.Add(this.cmbSeguranca);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbTimeOut);
            this.Controls.Add(this.txtCaminhoSchemas);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtCaminhoSalvarXml);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.pnlTopo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmConfiguracaoGeralCadastro";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.pnlTopo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbxSempreVisualizarNaBarraTarefas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoEmailAutomatico)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoEmails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoTodosDfes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxForcarVisuzZenrorenId)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MiteZa.SisComboBox cmbTimeOut;
        private MiteZa.SisTextBox txtCaminhoSchemas;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblQtdRegistros;
        private System.Windows.Forms.Button btnFechar;
        private System.Windows.Forms.Button btnSalvar;
        private System.Windows.Forms.Label lblTituloForm;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnCloseHeader;
        private MiteZa.SisTextBox txtCaminhoSalvarXml;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel pnlTopo;
        private MiteZa.SisComboBox cmbSeguranca;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnNavegarSchemas;
        private System.Windows.Forms.Button btnNavegarXmls;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.CheckBox ckbSempreVisualizarNaBarraTarefas;
        private System.Windows.Forms.PictureBox pbxSempreVisualizarNaBarraTarefas;
        private System.Windows.Forms.Label label11;
        private MiteZa.SisTextBox txtEmails;
        private System.Windows.Forms.CheckBox ckbEmailAutomatico;
        private System.Windows.Forms.PictureBox infoEmailAutomatico;
        private System.Windows.Forms.PictureBox infoEmails;
        private System.Windows.Forms.CheckBox ckbSalvarTodosDfesBaixados;
        private System.Windows.Forms.PictureBox infoTodosDfes;
        private System.Windows.Forms.CheckBox ckbIniciarJuntoComWindows;
        private System.Windows.Forms.Button btnNavegarDas;
        private MiteZa.SisTextBox txtCaminhoDas;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblConfigEmail;
        private System.Windows.Forms.CheckBox ckbForcarVisualizarZenrorenId;
        private System.Windows.Forms.PictureBox pbxForcarVisuzZenrorenId;
    }
}
