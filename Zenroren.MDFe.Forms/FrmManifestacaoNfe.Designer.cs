using Zenroren.MDFe.Domain.DataObjects;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using Zenroren.MDFe.Domain.Services;
using Zenroren.MDFe.Forms.ApplicationsObjects;
using Zenroren.MDFe.Forms.Reports.Dtos;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Zenroren.MDFe.Forms
{
    public partial class FrmManifestacaoNfe : Form
    {
        private async void BtnRelatorioDocumentos01_Click(object sender, EventArgs e)
        {
            progressProcesso.Minimum = 0;
            progressProcesso.Value = 0;
            progressProcesso.Visible = true;
            try
            {
                var dataInicio = this.dtEmissaoInicial.Value;
                var dataFim = this.dtEmissaoFinal.Value;

                var conta = await _contaUsuarioService.ObterTodos();

                var lista = await _nfeResumidaService
                       .ObterPorEmpresaEPeriodo(ObterEmpresaSelecionada().Id, dataInicio, dataFim);
                if (lista.Count() == 0)
                {
                    MensagemTelaWindowsForms.Alerta("Não existem NF-e neste perido e empresa selecionada!");
                    return;
                }

                progressProcesso.Maximum = lista.Count();
                List<EldeVex001> lstDsEldevex001 = new List<EldeVex001>();

                foreach (var nf in lista)
                {
                    progressProcesso.Value++;

                    lstDsEldevex001.Add(new EldeVex001(
                        // dados dos parametros do relatorio
                        conta.FirstOrDefault().DocumentoEmpresa.Numero,
                        nf.Empresa.Documento.NumeroFormatado,
                        nf.Empresa.Nome,
                        dataInicio.ToShortDateString(),
                        dataFim.ToShortDateString(),

                        // Cabeçalho da nota fiscal
                        nf.Emitente.Nome,
                        nf.ChaveNfe.Numero,
                        nf.DataHoraEmissao.ToShortDateString(),
                        nf.Valor,
                        nf.NSU.ToString(),
                        nf.ChaveNfe.Chave,

                        // Situação do XML da NF-e
                        string.IsNullOrEmpty(nf.CaminhoXml) ?
                              (nf.Situacao == ESituacaoNFe.Autorizado ? "Aguard. XML" : "Sem XML")
                            : "Baixado"
                    ));
                }

                // String path para gerar relatorios com base no projeto
                var startupPath = Path.GetDirectoryName(Application.ExecutablePath);
                string path = Path.Combine(startupPath, "Reports", "Eldevex001.rdlc");

                var lr = new Microsoft.Reporting.WebForms.LocalReport();
                using (FileStream fs = File.OpenRead(path))
                {
                    lr.LoadReportDefinition(fs);
                }


                lr.DataSources.Add(new Microsoft.Reporting.WebForms.ReportDataSource("DsEldevex001", lstDsEldevex001));


                string deviceInfo =
                "<DeviceInfo>\r\n" +
                "                        <EmbedFonts>None</EmbedFonts>\r\n" +
                "                       </DeviceInfo>";
                var renderedBytes = lr.Render("PDF", deviceInfo);

                var file = Path.Combine(startupPath, "Temps", $"Eldevex001.PDF");

                if (!Directory.Exists(Path.GetDirectoryName(file)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                }
                using (var fs = new FileStream(file, FileMode.Create))
                {
                    fs.Write(renderedBytes, 0, renderedBytes.Length);
                    fs.Close();
                }

                ArquivoVisualizar.Visualizar(file);


            }
            catch (Exception ex)
            {
                MensagemTelaWindowsForms.Erro("Não foi possivel gerar relatório: \n" + ex.Message);

            }
            finally
            {
                progressProcesso.Visible = false;
            }

        }

        private void CopiarChaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var nfe = ObterNfesSelecionadasDoGrid(true).FirstOrDefault();
            if (nfe != null)
                Clipboard.SetText(nfe.ChaveNfe.Chave);
        }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmManifestacaoNfe));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlTopo = new System.Windows.Forms.Panel();
            this.lblTituloForm = new System.Windows.Forms.Label();
            this.pnlSubTopo = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rdbEmpFiltroA3 = new System.Windows.Forms.RadioButton();
            this.rdbEmpFiltroA1 = new System.Windows.Forms.RadioButton();
            this.rdbEmpFiltroTodos = new System.Windows.Forms.RadioButton();
            this.btnXmlPorChave = new System.Windows.Forms.PictureBox();
            this.btnFilter = new System.Windows.Forms.PictureBox();
            this.btnPesquisa = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtPorChave = new MiteZa.SisTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dtEmissaoFinal = new System.Windows.Forms.DateTimePicker();
            this.dtEmissaoInicial = new System.Windows.Forms.DateTimePicker();
            this.cmbEmpresa = new MiteZa.SisComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnExportarXml = new System.Windows.Forms.Button();
            this.btnDanfe = new System.Windows.Forms.Button();
            this.ptbSinc = new System.Windows.Forms.PictureBox();
            this.cmbQtdPorPagina = new System.Windows.Forms.ComboBox();
            this.BtnSincronizar = new System.Windows.Forms.Button();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.progressProcesso = new System.Windows.Forms.ProgressBar();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbPorStatus = new MiteZa.SisComboBox();
            this.btnConfigTela = new System.Windows.Forms.PictureBox();
            this.BtnRelatorioDocumentos01 = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblQtdRegistros = new System.Windows.Forms.Label();
            this.lblVisualizadorNfeSemXML = new System.Windows.Forms.Label();
            this.lblManifestacao = new System.Windows.Forms.Label();
            this.cmbManifestacao = new System.Windows.Forms.ComboBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.ckbTodos = new System.Windows.Forms.CheckBox();
            this.cmsDgv = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ciênciaDaEmissãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.confirmaçãoDaEmissãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.desconhecimentoDaOperaçãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.operaçãoNãoRealizadaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.baixaXMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportarXMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copiarChaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.col_nfresumida_id = new FastReport.DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
            this.col_selecao = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.col_situacao = new System.Windows.Forms.DataGridViewButtonColumn();
            this.col_status_nfe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_eldevexManifestou = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_emitente = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_cnpj_dest = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_etiqueta = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.col_aut_xml = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.col_nr_nfe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_data_emissao = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_valor_nfe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_nsu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_chave = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_eventos = new System.Windows.Forms.DataGridViewButtonColumn();
            this.col_visualizar_xml = new System.Windows.Forms.DataGridViewButtonColumn();
            this.col_objeto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlTopo.SuspendLayout();
            this.pnlSubTopo.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnXmlPorChave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPesquisa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfigTela)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptbSinc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.cmsDgv.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTopo
            // 
            this.pnlTopo.BackColor = System.Drawing.Color.DarkGray;
            this.pnlTopo.Controls.Add(this.lblTituloForm);
            this.pnlTopo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopo.Location = new System.Drawing.Point(0, 0);
            this.pnlTopo.Name = "pnlTopo";
            this.pnlTopo.Size = new System.Drawing.Size(901, 50);
            this.pnlTopo.TabIndex = 98;
            // 
            // lblTituloForm
            // 
            this.lblTituloForm.BackColor = System.Drawing.Color.FromArgb(37, 46, 59);
            this.lblTituloForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTituloForm.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTituloForm.ForeColor = System.Drawing.SystemColors.Window;
            this.lblTituloForm.Location = new System.Drawing.Point(0, 0);
            this.lblTituloForm.Name = "lblTituloForm";
            this.lblTituloForm.Size = new System.Drawing.Size(901, 50);
            this.lblTituloForm.TabIndex = 0;
            this.lblTituloForm.Text = "Lista de NF-e Destinadas";
            this.lblTituloForm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlSubTopo
            // 
            this.pnlSubTopo.BackColor = System.Drawing.SystemColors.Window;
            this.pnlSubTopo.Controls.Add(this.panel2);
            this.pnlSubTopo.Controls.Add(this.btnXmlPorChave);
            this.pnlSubTopo.Controls.Add(this.btnFilter);
            this.pnlSubTopo.Controls.Add(this.btnPesquisa);
            this.pnlSubTopo.Controls.Add(this.btnConfigTela);
            this.pnlSubTopo.Controls.Add(this.label2);
            this.pnlSubTopo.Controls.Add(this.cmbPorStatus);
            this.pnlSubTopo.Controls.Add(this.label3);
            this.pnlSubTopo.Controls.Add(this.txtPorChave);
            this.pnlSubTopo.Controls.Add(this.label1);
            this.pnlSubTopo.Controls.Add(this.dtEmissaoFinal);
            this.pnlSubTopo.Controls.Add(this.dtEmissaoInicial);
            this.pnlSubTopo.Controls.Add(this.cmbEmpresa);
            this.pnlSubTopo.Controls.Add(this.label10);
            this.pnlSubTopo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSubTopo.Location = new System.Drawing.Point(0, 50);
            this.pnlSubTopo.Name = "pnlSubTopo";
            this.pnlSubTopo.Size = new System.Drawing.Size(901, 136);
            this.pnlSubTopo.TabIndex = 99;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rdbEmpFiltroA3);
            this.panel2.Controls.Add(this.rdbEmpFiltroA1);
            this.panel2.Controls.Add(this.rdbEmpFiltroTodos);
            this.panel2.Location = new System.Drawing.Point(318, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(169, 29);
            this.panel2.TabIndex = 130;
            // 
            // rdbEmpFiltroA3
            // 
            this.rdbEmpFiltroA3.AutoSize = true;
            this.rdbEmpFiltroA3.BackColor = System.Drawing.Color.Transparent;
            this.rdbEmpFiltroA3.FlatAppearance.CheckedBackColor = System.Drawing.Color.DimGray;
            this.rdbEmpFiltroA3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.rdbEmpFiltroA3.ForeColor = System.Drawing.Color.DimGray;
            this.rdbEmpFiltroA3.Location = new System.Drawing.Point(126, 4);
            this.rdbEmpFiltroA3.Name = "rdbEmpFiltroA3";
            this.rdbEmpFiltroA3.Size = new System.Drawing.Size(43, 21);
            this.rdbEmpFiltroA3.TabIndex = 5;
            this.rdbEmpFiltroA3.Text = "A3";
            this.rdbEmpFiltroA3.UseVisualStyleBackColor = false;
            this.rdbEmpFiltroA3.CheckedChanged += new System.EventHandler(this.RdbEmpFiltro_CheckedChanged);
            // 
            // rdbEmpFiltroA1
            // 
            this.rdbEmpFiltroA1.AutoSize = true;
            this.rdbEmpFiltroA1.BackColor = System.Drawing.Color.Transparent;
            this.rdbEmpFiltroA1.FlatAppearance.CheckedBackColor = System.Drawing.Color.DimGray;
            this.rdbEmpFiltroA1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.rdbEmpFiltroA1.ForeColor = System.Drawing.Color.DimGray;
            this.rdbEmpFiltroA1.Location = new System.Drawing.Point(77, 4);
            this.rdbEmpFiltroA1.Name = "rdbEmpFiltroA1";
            this.rdbEmpFiltroA1.Size = new System.Drawing.Size(43, 21);
            this.rdbEmpFiltroA1.TabIndex = 4;
            this.rdbEmpFiltroA1.Text = "A1";
            this.rdbEmpFiltroA1.UseVisualStyleBackColor = false;
            this.rdbEmpFiltroA1.CheckedChanged += new System.EventHandler(this.RdbEmpFiltro_CheckedChanged);
            // 
            // rdbEmpFiltroTodos
            // 
            this.rdbEmpFiltroTodos.AutoSize = true;
            this.rdbEmpFiltroTodos.BackColor = System.Drawing.Color.Transparent;
            this.rdbEmpFiltroTodos.Checked = true;
            this.rdbEmpFiltroTodos.FlatAppearance.CheckedBackColor = System.Drawing.Color.DimGray;
            this.rdbEmpFiltroTodos.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.rdbEmpFiltroTodos.ForeColor = System.Drawing.Color.DimGray;
            this.rdbEmpFiltroTodos.Location = new System.Drawing.Point(5, 4);
            this.rdbEmpFiltroTodos.Name = "rdbEmpFiltroTodos";
            this.rdbEmpFiltroTodos.Size = new System.Drawing.Size(66, 21);
            this.rdbEmpFiltroTodos.TabIndex = 3;
            this.rdbEmpFiltroTodos.TabStop = true;
            this.rdbEmpFiltroTodos.Text = "Todos";
            this.rdbEmpFiltroTodos.UseVisualStyleBackColor = false;
            this.rdbEmpFiltroTodos.CheckedChanged += new System.EventHandler(this.RdbEmpFiltro_CheckedChanged);
            // 
            // btnXmlPorChave
            // 
            this.btnXmlPorChave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnXmlPorChave.Image = ((System.Drawing.Image)(resources.GetObject("btnXmlPorChave.Image")));
            this.btnXmlPorChave.Location = new System.Drawing.Point(861, 27);
            this.btnXmlPorChave.Name = "btnXmlPorChave";
            this.btnXmlPorChave.Size = new System.Drawing.Size(32, 32);
            this.btnXmlPorChave.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnXmlPorChave.TabIndex = 128;
            this.btnXmlPorChave.TabStop = false;
            this.btnXmlPorChave.Tag = "Importar por chaves";
            this.btnXmlPorChave.Click += new System.EventHandler(this.BtnXmlPorChave_Click);
            // 
            // btnFilter
            // 
            this.btnFilter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFilter.Image = ((System.Drawing.Image)(resources.GetObject("btnFilter.Image")));
            this.btnFilter.Location = new System.Drawing.Point(820, 27);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(32, 32);
            this.btnFilter.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnFilter.TabIndex = 127;
            this.btnFilter.TabStop = false;
            this.btnFilter.Tag = "Mais Filtros";
            this.btnFilter.Click += new System.EventHandler(this.BtnFilter_Click);
            // 
            // btnPesquisa
            // 
            this.btnPesquisa.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPesquisa.Image = ((System.Drawing.Image)(resources.GetObject("btnPesquisa.Image")));
            this.btnPesquisa.Location = new System.Drawing.Point(765, 27);
            this.btnPesquisa.Name = "btnPesquisa";
            this.btnPesquisa.Size = new System.Drawing.Size(32, 32);
            this.btnPesquisa.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnPesquisa.TabIndex = 126;
            this.btnPesquisa.TabStop = false;
            this.btnPesquisa.Tag = "Pesquisar";
            this.btnPesquisa.Click += new System.EventHandler(this.BtnPesquisa_Click);
            // 
            // btnConfigTela
            // 
            this.btnConfigTela.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfigTela.Image = ((System.Drawing.Image)(resources.GetObject("btnConfigTela.Image")));
            this.btnConfigTela.Location = new System.Drawing.Point(861, 90);
            this.btnConfigTela.Name = "btnConfigTela";
            this.btnConfigTela.Size = new System.Drawing.Size(32, 32);
            this.btnConfigTela.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnConfigTela.TabIndex = 129;
            this.btnConfigTela.TabStop = false;
            this.btnConfigTela.Tag = "Configurar tela";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.DimGray;
            this.label2.Location = new System.Drawing.Point(430, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 20);
            this.label2.TabIndex = 124;
            this.label2.Text = "Por Status";
            // 
            // cmbPorStatus
            // 
            this.cmbPorStatus.BackColor = System.Drawing.Color.WhiteSmoke;
            this.cmbPorStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPorStatus.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.cmbPorStatus.ForeColor = System.Drawing.Color.FromArgb(37, 46, 59);
            this.cmbPorStatus.FormattingEnabled = true;
            this.cmbPorStatus.Location = new System.Drawing.Point(434, 95);
            this.cmbPorStatus.Name = "cmbPorStatus";
            this.cmbPorStatus.Size = new System.Drawing.Size(250, 28);
            this.cmbPorStatus.TabIndex = 125;
            this.cmbPorStatus.TrocaBackColorRecebendoFoco = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.DimGray;
            this.label3.Location = new System.Drawing.Point(8, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 20);
            this.label3.TabIndex = 123;
            this.label3.Text = "Por Chave";
            // 
            // txtPorChave
            // 
            this.txtPorChave.BackColor = System.Drawing.SystemColors.Window;
            this.txtPorChave.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPorChave.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.txtPorChave.ForeColor = System.Drawing.Color.FromArgb(37, 46, 59);
            this.txtPorChave.Location = new System.Drawing.Point(12, 95);
            this.txtPorChave.MaxLength = 120;
            this.txtPorChave.Name = "txtPorChave";
            this.txtPorChave.Size = new System.Drawing.Size(409, 27);
            this.txtPorChave.TabIndex = 122;
            this.txtPorChave.TrocaBackColorRecebendoFoco = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.DimGray;
            this.label1.Location = new System.Drawing.Point(491, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(124, 20);
            this.label1.TabIndex = 114;
            this.label1.Text = "Periodo Emissão";
            // 
            // dtEmissaoFinal
            // 
            this.dtEmissaoFinal.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.dtEmissaoFinal.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtEmissaoFinal.Location = new System.Drawing.Point(630, 30);
            this.dtEmissaoFinal.Name = "dtEmissaoFinal";
            this.dtEmissaoFinal.Size = new System.Drawing.Size(129, 29);
            this.dtEmissaoFinal.TabIndex = 113;
            // 
            // dtEmissaoInicial
            // 
            this.dtEmissaoInicial.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.dtEmissaoInicial.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtEmissaoInicial.Location = new System.Drawing.Point(495, 30);
            this.dtEmissaoInicial.Name = "dtEmissaoInicial";
            this.dtEmissaoInicial.Size = new System.Drawing.Size(129, 29);
            this.dtEmissaoInicial.TabIndex = 112;
            // 
            // cmbEmpresa
            // 
            this.cmbEmpresa.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cmbEmpresa.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbEmpresa.BackColor = System.Drawing.Color.WhiteSmoke;
            this.cmbEmpresa.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.cmbEmpresa.ForeColor = System.Drawing.Color.FromArgb(37, 46, 59);
            this.cmbEmpresa.FormattingEnabled = true;
            this.cmbEmpresa.Location = new System.Drawing.Point(12, 30);
            this.cmbEmpresa.Name = "cmbEmpresa";
            this.cmbEmpresa.Size = new System.Drawing.Size(477, 28);
            this.cmbEmpresa.Sorted = true;
            this.cmbEmpresa.TabIndex = 110;
            this.cmbEmpresa.TrocaBackColorRecebendoFoco = false;
            this.cmbEmpresa.SelectedValueChanged += new System.EventHandler(this.CmbEmpresa_SelectedValueChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.label10.ForeColor = System.Drawing.Color.DimGray;
            this.label10.Location = new System.Drawing.Point(11, 7);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(69, 20);
            this.label10.TabIndex = 111;
            this.label10.Text = "Empresa";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.BtnRelatorioDocumentos01);
            this.panel1.Controls.Add(this.btnExportarXml);
            this.panel1.Controls.Add(this.btnDanfe);
            this.panel1.Controls.Add(this.ptbSinc);
            this.panel1.Controls.Add(this.cmbQtdPorPagina);
            this.panel1.Controls.Add(this.BtnSincronizar);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 186);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(901, 42);
            this.panel1.TabIndex = 100;
            // 
            // btnExportarXml
            // 
            this.btnExportarXml.AccessibleDescription = "";
            this.btnExportarXml.AccessibleName = "";
            this.btnExportarXml.BackColor = System.Drawing.Color.White;
            this.btnExportarXml.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExportarXml.FlatAppearance.BorderSize = 0;
            this.btnExportarXml.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Goldenrod;
            this.btnExportarXml.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExportarXml.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExportarXml.ForeColor = System.Drawing.Color.Navy;
            this.btnExportarXml.Image = ((System.Drawing.Image)(resources.GetObject("btnExportarXml.Image")));
            this.btnExportarXml.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExportarXml.Location = new System.Drawing.Point(437, 4);
            this.btnExportarXml.Name = "btnExportarXml";
            this.btnExportarXml.Size = new System.Drawing.Size(143, 35);
            this.btnExportarXml.TabIndex = 74;
            this.btnExportarXml.Tag = "";
            this.btnExportarXml.Text = "Exportar XML";
            this.btnExportarXml.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnExportarXml.UseVisualStyleBackColor = false;
            this.btnExportarXml.Click += new System.EventHandler(this.BtnExportarXml_Click);
            // 
            // btnDanfe
            // 
            this.btnDanfe.AccessibleDescription = "";
            this.btnDanfe.AccessibleName = "";
            this.btnDanfe.BackColor = System.Drawing.Color.White;
            this.btnDanfe.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDanfe.FlatAppearance.BorderSize = 0;
            this.btnDanfe.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Goldenrod;
            this.btnDanfe.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDanfe.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDanfe.ForeColor = System.Drawing.Color.Navy;
            this.btnDanfe.Image = ((System.Drawing.Image)(resources.GetObject("btnDanfe.Image")));
            this.btnDanfe.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDanfe.Location = new System.Drawing.Point(336, 4);
            this.btnDanfe.Name = "btnDanfe";
            this.btnDanfe.Size = new System.Drawing.Size(95, 35);
            this.btnDanfe.TabIndex = 73;
            this.btnDanfe.Tag = "";
            this.btnDanfe.Text = "DANFE";
            this.btnDanfe.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDanfe.UseVisualStyleBackColor = false;
            this.btnDanfe.Click += new System.EventHandler(this.BtnDanfe_Click);
            // 
            // BtnRelatorioDocumentos01
            // 
            this.BtnRelatorioDocumentos01.BackColor = System.Drawing.Color.White;
            this.BtnRelatorioDocumentos01.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnRelatorioDocumentos01.FlatAppearance.BorderSize = 0;
            this.BtnRelatorioDocumentos01.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Goldenrod;
            this.BtnRelatorioDocumentos01.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnRelatorioDocumentos01.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnRelatorioDocumentos01.ForeColor = System.Drawing.Color.Navy;
            this.BtnRelatorioDocumentos01.Image = ((System.Drawing.Image)(resources.GetObject("BtnRelatorioDocumentos01.Image")));
            this.BtnRelatorioDocumentos01.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnRelatorioDocumentos01.Location = new System.Drawing.Point(586, 4);
            this.BtnRelatorioDocumentos01.Name = "BtnRelatorioDocumentos01";
            this.BtnRelatorioDocumentos01.Size = new System.Drawing.Size(130, 35);
            this.BtnRelatorioDocumentos01.TabIndex = 75;
            this.BtnRelatorioDocumentos01.Text = "Relatório";
            this.BtnRelatorioDocumentos01.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.BtnRelatorioDocumentos01.UseVisualStyleBackColor = false;
            this.BtnRelatorioDocumentos01.Click += new System.EventHandler(this.BtnRelatorioDocumentos01_Click);
            // 
            // ptbSinc
            // 
            this.ptbSinc.Image = ((System.Drawing.Image)(resources.GetObject("ptbSinc.Image")));
            this.ptbSinc.Location = new System.Drawing.Point(233, 0);
            this.ptbSinc.Name = "ptbSinc";
            this.ptbSinc.Size = new System.Drawing.Size(100, 42);
            this.ptbSinc.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ptbSinc.TabIndex = 72;
            this.ptbSinc.TabStop = false;
            this.ptbSinc.Visible = false;
            // 
            // cmbQtdPorPagina
            // 
            this.cmbQtdPorPagina.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbQtdPorPagina.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.cmbQtdPorPagina.FormattingEnabled = true;
            this.cmbQtdPorPagina.Items.AddRange(new object[] {
            "50",
            "100",
            "500",
            "1000"});
            this.cmbQtdPorPagina.Location = new System.Drawing.Point(799, 6);
            this.cmbQtdPorPagina.Name = "cmbQtdPorPagina";
            this.cmbQtdPorPagina.Size = new System.Drawing.Size(87, 29);
            this.cmbQtdPorPagina.TabIndex = 70;
            this.cmbQtdPorPagina.Text = "50";
            this.cmbQtdPorPagina.SelectedIndexChanged += new System.EventHandler(this.CmbQtdPorPagina_SelectedIndexChanged);
            // 
            // BtnSincronizar
            // 
            this.BtnSincronizar.AccessibleDescription = "";
            this.BtnSincronizar.AccessibleName = "";
            this.BtnSincronizar.BackColor = System.Drawing.Color.White;
            this.BtnSincronizar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnSincronizar.FlatAppearance.BorderSize = 0;
            this.BtnSincronizar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Goldenrod;
            this.BtnSincronizar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnSincronizar.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnSincronizar.ForeColor = System.Drawing.Color.Navy;
            this.BtnSincronizar.Image = ((System.Drawing.Image)(resources.GetObject("BtnSincronizar.Image")));
            this.BtnSincronizar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtnSincronizar.Location = new System.Drawing.Point(12, 4);
            this.BtnSincronizar.Name = "BtnSincronizar";
            this.BtnSincronizar.Size = new System.Drawing.Size(215, 35);
            this.BtnSincronizar.TabIndex = 69;
            this.BtnSincronizar.Tag = "";
            this.BtnSincronizar.Text = "Sincronizar novas notas";
            this.BtnSincronizar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.BtnSincronizar.UseVisualStyleBackColor = false;
            this.BtnSincronizar.Click += new System.EventHandler(this.BtnSincronizar_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Gainsboro;
            this.panel3.Controls.Add(this.lblQtdRegistros);
            this.panel3.Controls.Add(this.lblVisualizadorNfeSemXML);
            this.panel3.Controls.Add(this.lblManifestacao);
            this.panel3.Controls.Add(this.cmbManifestacao);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 526);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(901, 30);
            this.panel3.TabIndex = 111;
            // 
            // lblQtdRegistros
            // 
            this.lblQtdRegistros.AutoSize = true;
            this.lblQtdRegistros.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblQtdRegistros.ForeColor = System.Drawing.Color.DimGray;
            this.lblQtdRegistros.Location = new System.Drawing.Point(9, 6);
            this.lblQtdRegistros.Name = "lblQtdRegistros";
            this.lblQtdRegistros.Size = new System.Drawing.Size(0, 19);
            this.lblQtdRegistros.TabIndex = 0;
            // 
            // lblVisualizadorNfeSemXML
            // 
            this.lblVisualizadorNfeSemXML.AutoSize = true;
            this.lblVisualizadorNfeSemXML.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblVisualizadorNfeSemXML.ForeColor = System.Drawing.Color.DimGray;
            this.lblVisualizadorNfeSemXML.Location = new System.Drawing.Point(200, 6);
            this.lblVisualizadorNfeSemXML.Name = "lblVisualizadorNfeSemXML";
            this.lblVisualizadorNfeSemXML.Size = new System.Drawing.Size(0, 19);
            this.lblVisualizadorNfeSemXML.TabIndex = 1;
            // 
            // lblManifestacao
            // 
            this.lblManifestacao.AutoSize = true;
            this.lblManifestacao.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblManifestacao.ForeColor = System.Drawing.Color.DimGray;
            this.lblManifestacao.Location = new System.Drawing.Point(520, 6);
            this.lblManifestacao.Name = "lblManifestacao";
            this.lblManifestacao.Size = new System.Drawing.Size(90, 19);
            this.lblManifestacao.TabIndex = 2;
            this.lblManifestacao.Text = "Manifestação";
            // 
            // cmbManifestacao
            // 
            this.cmbManifestacao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbManifestacao.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.cmbManifestacao.FormattingEnabled = true;
            this.cmbManifestacao.Items.AddRange(new object[] {
            "Ciência da Emissão",
            "Confirmação da Emissão",
            "Desconhecimento da Operação",
            "Operação não Realizada"});
            this.cmbManifestacao.Location = new System.Drawing.Point(620, 3);
            this.cmbManifestacao.Name = "cmbManifestacao";
            this.cmbManifestacao.Size = new System.Drawing.Size(270, 23);
            this.cmbManifestacao.TabIndex = 3;
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn1.FillWeight = 9.985447F;
            this.dataGridViewImageColumn1.HeaderText = "";
            this.dataGridViewImageColumn1.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn1.Image")));
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageColumn1.Width = 43;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn2.FillWeight = 9.985447F;
            this.dataGridViewImageColumn2.HeaderText = "";
            this.dataGridViewImageColumn2.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn2.Image")));
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.ReadOnly = true;
            this.dataGridViewImageColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageColumn2.Width = 43;
            // 
            // progressProcesso
            // 
            this.progressProcesso.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressProcesso.Location = new System.Drawing.Point(0, 556);
            this.progressProcesso.Name = "progressProcesso";
            this.progressProcesso.Size = new System.Drawing.Size(901, 4);
            this.progressProcesso.TabIndex = 108;
            this.progressProcesso.Visible = false;
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Gainsboro;
            this.dgv.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgv.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgv.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgv.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(37, 46, 59);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI Semibold", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.HotTrack;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgv.ColumnHeadersHeight = 25;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_nfresumida_id,
            this.col_selecao,
            this.col_situacao,
            this.col_status_nfe,
            this.col_eldevexManifestou,
            this.col_emitente,
            this.col_cnpj_dest,
            this.col_aut_xml,
            this.col_etiqueta,
            this.col_nr_nfe,
            this.col_data_emissao,
            this.col_valor_nfe,
            this.col_nsu,
            this.col_chave,
            this.col_eventos,
            this.col_visualizar_xml,
            this.col_objeto});
            this.dgv.ContextMenuStrip = this.cmsDgv;
            this.dgv.Cursor = System.Windows.Forms.Cursors.Hand;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI Semibold", 10F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(37, 46, 59);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.Goldenrod;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv.EnableHeadersVisualStyles = false;
            this.dgv.Location = new System.Drawing.Point(0, 228);
            this.dgv.Name = "dgv";
            this.dgv.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgv.RowHeadersVisible = false;
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv.Size = new System.Drawing.Size(901, 328);
            this.dgv.TabIndex = 109;
            this.dgv.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Dgv_CellContentClick);
            this.dgv.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Dgv_CellDoubleClick);
            // 
            // ckbTodos
            // 
            this.ckbTodos.AutoSize = true;
            this.ckbTodos.BackColor = System.Drawing.Color.FromArgb(37, 46, 59);
            this.ckbTodos.Location = new System.Drawing.Point(10, 235);
            this.ckbTodos.Name = "ckbTodos";
            this.ckbTodos.Size = new System.Drawing.Size(15, 14);
            this.ckbTodos.TabIndex = 110;
            this.ckbTodos.UseVisualStyleBackColor = false;
            this.ckbTodos.CheckedChanged += new System.EventHandler(this.CkbTodos_CheckedChanged);
            // 
            // cmsDgv
            // 
            this.cmsDgv.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ciênciaDaEmissãoToolStripMenuItem,
            this.confirmaçãoDaEmissãoToolStripMenuItem,
            this.desconhecimentoDaOperaçãoToolStripMenuItem,
            this.operaçãoNãoRealizadaToolStripMenuItem,
            this.baixaXMLToolStripMenuItem,
            this.exportarXMLToolStripMenuItem,
            this.copiarChaveToolStripMenuItem});
            this.cmsDgv.Name = "cmsDgv";
            this.cmsDgv.Size = new System.Drawing.Size(261, 158);
            // 
            // ciênciaDaEmissãoToolStripMenuItem
            // 
            this.ciênciaDaEmissãoToolStripMenuItem.Name = "ciênciaDaEmissãoToolStripMenuItem";
            this.ciênciaDaEmissãoToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.ciênciaDaEmissãoToolStripMenuItem.Text = "1 - Ciência da Emissão";
            this.ciênciaDaEmissãoToolStripMenuItem.Click += new System.EventHandler(this.ManifestacaoToolStripMenuItem_Click);
            // 
            // confirmaçãoDaEmissãoToolStripMenuItem
            // 
            this.confirmaçãoDaEmissãoToolStripMenuItem.Name = "confirmaçãoDaEmissãoToolStripMenuItem";
            this.confirmaçãoDaEmissãoToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.confirmaçãoDaEmissãoToolStripMenuItem.Text = "2 - Confirmação da Emissão";
            this.confirmaçãoDaEmissãoToolStripMenuItem.Click += new System.EventHandler(this.ManifestacaoToolStripMenuItem_Click);
            // 
            // desconhecimentoDaOperaçãoToolStripMenuItem
            // 
            this.desconhecimentoDaOperaçãoToolStripMenuItem.Name = "desconhecimentoDaOperaçãoToolStripMenuItem";
            this.desconhecimentoDaOperaçãoToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.desconhecimentoDaOperaçãoToolStripMenuItem.Text = "3 - Desconhecimento da Operação";
            this.desconhecimentoDaOperaçãoToolStripMenuItem.Click += new System.EventHandler(this.ManifestacaoToolStripMenuItem_Click);
            // 
            // operaçãoNãoRealizadaToolStripMenuItem
            // 
            this.operaçãoNãoRealizadaToolStripMenuItem.Name = "operaçãoNãoRealizadaToolStripMenuItem";
            this.operaçãoNãoRealizadaToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.operaçãoNãoRealizadaToolStripMenuItem.Text = "4 - Operação não Realizada";
            this.operaçãoNãoRealizadaToolStripMenuItem.Click += new System.EventHandler(this.ManifestacaoToolStripMenuItem_Click);
            // 
            // baixaXMLToolStripMenuItem
            // 
            this.baixaXMLToolStripMenuItem.Name = "baixaXMLToolStripMenuItem";
            this.baixaXMLToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.baixaXMLToolStripMenuItem.Text = "5 - Baixar XML";
            this.baixaXMLToolStripMenuItem.Click += new System.EventHandler(this.BaixaXMLToolStripMenuItem_Click);
            // 
            // exportarXMLToolStripMenuItem
            // 
            this.exportarXMLToolStripMenuItem.Name = "exportarXMLToolStripMenuItem";
            this.exportarXMLToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.exportarXMLToolStripMenuItem.Text = "6 - Exportar XML";
            this.exportarXMLToolStripMenuItem.Click += new System.EventHandler(this.ExportarXMLToolStripMenuItem_Click);
            // 
            // copiarChaveToolStripMenuItem
            // 
            this.copiarChaveToolStripMenuItem.Name = "copiarChaveToolStripMenuItem";
            this.copiarChaveToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.copiarChaveToolStripMenuItem.Text = "7 - Copiar Chave";
            this.copiarChaveToolStripMenuItem.Click += new System.EventHandler(this.CopiarChaveToolStripMenuItem_Click);
            // 
            // col_nfresumida_id
            // 
            this.col_nfresumida_id.FillWeight = 250F;
            this.col_nfresumida_id.HeaderText = "id";
            this.col_nfresumida_id.Name = "col_nfresumida_id";
            this.col_nfresumida_id.ReadOnly = true;
            this.col_nfresumida_id.Visible = false;
            // Hidden columns stay narrow: Mono's grid leaves their width out of its scroll range, which
            // would hide as much of the last columns.
            this.col_nfresumida_id.Width = 5;
            // 
            // col_selecao
            // 
            this.col_selecao.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.col_selecao.FillWeight = 30F;
            this.col_selecao.HeaderText = "";
            this.col_selecao.Name = "col_selecao";
            this.col_selecao.ReadOnly = false;
            this.col_selecao.Width = 30;
            // 
            // col_situacao
            // 
            this.col_situacao.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.col_situacao.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.col_situacao.HeaderText = "SITUAÇÃO";
            this.col_situacao.Name = "col_situacao";
            this.col_situacao.ReadOnly = true;
            // 
            // col_status_nfe
            // 
            this.col_status_nfe.HeaderText = "STATUS";
            this.col_status_nfe.Name = "col_status_nfe";
            this.col_status_nfe.ReadOnly = true;
            // 
            // col_eldevexManifestou
            // 
            this.col_eldevexManifestou.FillWeight = 80F;
            this.col_eldevexManifestou.HeaderText = "MANIFESTADA";
            this.col_eldevexManifestou.Name = "col_eldevexManifestou";
            this.col_eldevexManifestou.ReadOnly = true;
            this.col_eldevexManifestou.Width = 80;
            // 
            // col_emitente
            // 
            this.col_emitente.FillWeight = 200F;
            this.col_emitente.HeaderText = "EMITENTE";
            this.col_emitente.Name = "col_emitente";
            this.col_emitente.ReadOnly = true;
            this.col_emitente.Width = 200;
            // 
            // col_cnpj_dest
            // 
            this.col_cnpj_dest.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.col_cnpj_dest.FillWeight = 200F;
            this.col_cnpj_dest.HeaderText = "DESTINATÁRIO";
            this.col_cnpj_dest.Name = "col_cnpj_dest";
            this.col_cnpj_dest.ReadOnly = true;
            this.col_cnpj_dest.Width = 200;
            // 
            // col_aut_xml
            // 
            this.col_aut_xml.FillWeight = 60F;
            this.col_aut_xml.HeaderText = "AUT. XML";
            this.col_aut_xml.Name = "col_aut_xml";
            this.col_aut_xml.ReadOnly = true;
            this.col_aut_xml.Width = 60;
            // 
            // col_etiqueta
            // 
            this.col_etiqueta.HeaderText = "ETIQUETA";
            this.col_etiqueta.Name = "col_etiqueta";
            this.col_etiqueta.ReadOnly = true;
            // 
            // col_nr_nfe
            // 
            this.col_nr_nfe.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "N";
            this.col_nr_nfe.DefaultCellStyle = dataGridViewCellStyle5;
            this.col_nr_nfe.HeaderText = "Nr. NF-e";
            this.col_nr_nfe.Name = "col_nr_nfe";
            this.col_nr_nfe.ReadOnly = true;
            // 
            // col_data_emissao
            // 
            this.col_data_emissao.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Format = "d";
            this.col_data_emissao.DefaultCellStyle = dataGridViewCellStyle6;
            this.col_data_emissao.HeaderText = "EMISSÃO";
            this.col_data_emissao.Name = "col_data_emissao";
            this.col_data_emissao.ReadOnly = true;
            // 
            // col_valor_nfe
            // 
            this.col_valor_nfe.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "N2";
            this.col_valor_nfe.DefaultCellStyle = dataGridViewCellStyle7;
            this.col_valor_nfe.HeaderText = "VALOR";
            this.col_valor_nfe.Name = "col_valor_nfe";
            this.col_valor_nfe.ReadOnly = true;
            // 
            // col_nsu
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.col_nsu.DefaultCellStyle = dataGridViewCellStyle8;
            this.col_nsu.HeaderText = "NSU";
            this.col_nsu.Name = "col_nsu";
            this.col_nsu.ReadOnly = true;
            // 
            // col_chave
            // 
            this.col_chave.FillWeight = 370F;
            this.col_chave.HeaderText = "CHAVE";
            this.col_chave.Name = "col_chave";
            this.col_chave.ReadOnly = true;
            this.col_chave.Width = 370;
            // 
            // col_eventos
            // 
            this.col_eventos.FillWeight = 50F;
            this.col_eventos.HeaderText = "INFO";
            this.col_eventos.Name = "col_eventos";
            this.col_eventos.ReadOnly = true;
            this.col_eventos.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.col_eventos.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.col_eventos.Text = ". . .";
            this.col_eventos.UseColumnTextForButtonValue = true;
            this.col_eventos.Width = 50;
            // 
            // col_visualizar_xml
            // 
            this.col_visualizar_xml.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.col_visualizar_xml.HeaderText = "XML";
            this.col_visualizar_xml.Name = "col_visualizar_xml";
            this.col_visualizar_xml.ReadOnly = true;
            this.col_visualizar_xml.Text = "";
            // 
            // col_objeto
            // 
            this.col_objeto.HeaderText = "obj";
            this.col_objeto.Name = "col_objeto";
            this.col_objeto.ReadOnly = true;
            this.col_objeto.Visible = false;
            this.col_objeto.Width = 5;
            // 
            // FrmManifestacaoNfe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(901, 560);
            this.ControlBox = false;
            this.Controls.Add(this.ckbTodos);
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.progressProcesso);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlSubTopo);
            this.Controls.Add(this.pnlTopo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmManifestacaoNfe";
            this.Text = " ";
            this.pnlTopo.ResumeLayout(false);
            this.pnlSubTopo.ResumeLayout(false);
            this.pnlSubTopo.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnXmlPorChave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPesquisa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfigTela)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptbSinc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.cmsDgv.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
