/*
 * Collects NF-e access keys or NSUs for XML download from typed text, plain .txt files or SPED
 * C100 records, and exposes the accepted values as lists. The two radio buttons pick the mode, and
 * AlterarLayout swaps labels and the SPED button to match. The file readers only append lines to
 * txtChaves. CarregarDaTela later re-parses that text box into _chaves or _nsus, checking validity
 * and dropping repeats, when Download is pressed. Every cancel path goes through Fechar, which
 * empties the lists before closing.
 */
using Zenroren.MDFe.Domain.Models;
using Zenroren.MDFe.Domain.ValueObjects.Documentos;
using Zenroren.MDFe.Forms.ApplicationsObjects;
using MiteZa;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Zenroren.MDFe.Forms
{
    public class FrmXmlPorChave : Form
    {
        /// <summary>
        /// Filled only by CarregarDaTela, in key mode, with keys that ChaveNFe does not mark
        /// Invalid.
        /// </summary>
        private List<ChaveNFe> _chaves;        
        /// <summary>
        /// NSUs are kept as the typed text rather than as numbers, so leading zeros are preserved
        /// and also make otherwise equal values distinct.
        /// </summary>
        private List<string> _nsus;
        private IContainer components = null;
        private Panel pnlTopo;
        private Button button1;
        private Label lblTituloForm;
        private Button btnFechar;
        private Button btnDownload;
        private Label lblMensagemDownload;
        private Panel panel3;
        private Label label10;
        private Button btnPesquisaTxt;
        private Label lblNomeArquivoTxt;
        private Label lblLimparChavesNSUs;
        private OpenFileDialog openFileDialog;
        private PictureBox pictureBox1;
        private SisTextBox txtEmpresa;
        private SisTextBox txtChaves;
        private PictureBox pbxAutXml;
        private RadioButton rdbChaves;
        private RadioButton rdbNSUs;
        private Label lblArquivoSped;
        private Button btnPesquisaSPed;
        private Label lblTotalLinhas;

        public FrmXmlPorChave(Empresa empresa)
        {
            // The lists are created before InitializeComponent because LimparChavesNSUs, called
            // below, clears them.
            _chaves = new List<ChaveNFe>();
            _nsus = new List<string>();
            InitializeComponent();
            // This must run after InitializeComponent because it writes to controls. It also
            // replaces the designer's "." placeholder labels.
            LimparChavesNSUs();
            // The company is shown only for reference in the read-only box. A null empresa throws
            // here.
            txtEmpresa.Text = empresa.ToString();
        }

        /// <summary>
        /// Reads every file chosen in the shared openFileDialog line by line and appends to
        /// whatever the text box already holds. In key mode every line is written; in NSU mode
        /// failing lines are dropped silently.
        /// </summary>
        public void LerArquivosTxt()
        {
            try
            {
                foreach (string ArquivoTxt in openFileDialog.FileNames)
                {
                    using (StreamReader sr = new StreamReader(ArquivoTxt))
                    {
                        string linha;
                        while ((linha = sr.ReadLine()) != null)
                        {
                            if (rdbChaves.Checked)
                            {
                                ChaveNFe chaveNFe = new ChaveNFe(linha);
                                // Invalid keys are still written, with a suffix, so the user sees
                                // them. CarregarDaTela only keeps lines that parse as valid keys.
                                txtChaves.AppendText(linha + (chaveNFe.Invalid ? " inváda" : "") + "\n");
                            }
                            else
                            {
                                // Worked example: "000000000012345" (15 chars) is kept,
                                // "1234567890123456" (16 chars) is dropped even though it fits in
                                // a long, and "-1" is dropped by the sign check.
                                if (long.TryParse(linha, out long nsu) && linha.Length <= 15 && nsu >= 0)
                                {
                                    txtChaves.AppendText(linha + "\n");
                                }
                            }
                        }
                    }
                    // Updated after each file, so the count stays current even if a later file
                    // fails.
                    lblTotalLinhas.Text = $"{txtChaves.Lines.Count(x => x != "")} linha(s)";
                }
                // Reached only if every selected file was read without an exception.
                MensagemTelaWindowsForms.Informacao("Leitura finalizada com sucesso!");
            }
            catch (Exception ex)
            {
                // Lines appended from files read before the failure stay in the text box.
                MensagemTelaWindowsForms.Erro("Arquivo inválido, precisa ser um arquivo com extensão .txt contendo uma ou mais chaves por linha!" + "\n\n" + ex.Message);
            }

        }
        /// <summary>
        /// Scans SPED text files for matching C100 lines and appends each extracted key. Unlike
        /// LerArquivosTxt, it writes chaveNFe.Chave rather than the raw text.
        /// </summary>
        public void LerArquivosSped()
        {
            try
            {
                foreach (string ArquivoTxt in openFileDialog.FileNames)
                {
                    using (StreamReader sr = new StreamReader(ArquivoTxt))
                    {
                        string linha;
                        while ((linha = sr.ReadLine()) != null)
                        {
                            // Matches SPED C100 records whose next field is 0. The leading '|'
                            // makes index 0 empty, so arrColunas[9] is the ninth field counting
                            // C100 as the first: "|C100|0|a|b|c|d|e|f|KEY|" gives KEY. A shorter
                            // line throws into the catch below, which stops all remaining files.
                            if (linha.IndexOf("|C100|0") != -1)
                            {
                                string[] arrColunas = linha.Split('|');
                                ChaveNFe chaveNFe = new ChaveNFe(arrColunas[9]);
                                txtChaves.AppendText(chaveNFe.Chave + (chaveNFe.Invalid ? " inváda" : "") + "\n");
                            }
                        }
                    }
                    // Same running count as in LerArquivosTxt, taken after each file.
                    lblTotalLinhas.Text = $"{txtChaves.Lines.Count(x => x != "")} linha(s)";
                }
                MensagemTelaWindowsForms.Informacao("Leitura finalizada com sucesso!");
            }
            catch (Exception ex)
            {
                // The failure message is shared with the .txt reader, and ex.Message is appended
                // so the actual cause is visible.
                MensagemTelaWindowsForms.Erro("Arquivo inválido, precisa ser um arquivo com extensão .txt contendo uma ou mais chaves por linha!" + "\n\n" + ex.Message);
            }

        }

        /// <summary>
        /// Must run before ObterChaves/ObterNSUs are read. Only the list for the checked mode is
        /// filled and the other stays empty.
        /// </summary>
        public void CarregarDaTela()
        {
            // Both lists are rebuilt from the text box on every call, so edits made after loading
            // a file are what gets returned.
            _chaves.Clear();
            _nsus.Clear();
            foreach (var linha in txtChaves.Lines)
            {
                if (rdbChaves.Checked)
                {
                    ChaveNFe chave = new ChaveNFe(linha);
                    // This compares the raw line with keys already accepted, so a repeated line is
                    // added once.
                    if (!chave.Invalid && !_chaves.Any(x => x.Chave == linha))
                    {
                        _chaves.Add(chave);
                    }
                }
                else
                {
                    // Applies the same rule as LerArquivosTxt, plus a string-level duplicate
                    // check. "12" and "012" are both kept, but a second "12" is skipped.
                    if (long.TryParse(linha, out long nsu) && !_nsus.Contains(linha) && linha.Length <= 15 && nsu >= 0)
                    {
                        _nsus.Add(linha);
                    }
                }

            }
        }

        /// <summary>
        /// Both radio handlers call this, so it runs whenever either button changes state. It
        /// branches on rdbChaves.Checked, not on which control raised the event.
        /// </summary>
        public void AlterarLayout()
        {
            if (rdbChaves.Checked)
            {
                lblArquivoSped.Visible = true;
                btnPesquisaSPed.Visible = true;
                lblTituloForm.Text = " Download do(s) Xml por Chaves";
                lblMensagemDownload.Text = "Insira a baixo as Chaves de NF-e que deseja fazer o download.";
                lblLimparChavesNSUs.Text = "Limpar chaves";
            }
            else
            {
                // Switching to NSU clears keys already typed. Switching back to keys keeps
                // whatever text is there.
                LimparChavesNSUs();
                lblArquivoSped.Visible = false;
                btnPesquisaSPed.Visible = false;
                lblTituloForm.Text = " Download do(s) Xml por NSUs";
                lblMensagemDownload.Text = "Insira a baixo os NSUs que deseja fazer o download.";
                lblLimparChavesNSUs.Text = "Limpar NSUs";
            }
        }

        public List<ChaveNFe> ObterChaves()
        {
            // Returns the form's own list, which Fechar and LimparChavesNSUs clear in place.
            return _chaves;
        }

        /// <summary>
        /// Like ObterChaves, returns the live list, which is emptied by Fechar or by a mode switch
        /// to NSU.
        /// </summary>
        public List<string> ObterNSUs()
        {
            return _nsus;
        }

        /// <summary>
        /// Resets both lists, the text box, both file-name labels and the line counter. Used by the
        /// constructor, the clear link, the switch to NSU mode and Fechar.
        /// </summary>
        public void LimparChavesNSUs()
        {
            _chaves.Clear();
            _nsus.Clear();
            txtChaves.Text = "";
            lblNomeArquivoTxt.Text = "";
            lblArquivoSped.Text = "";
            lblTotalLinhas.Text = "0 linha(s)";
        }


        public void Fechar()
        {
            // Clearing before closing means a cancelled dialog hands back empty lists, so the
            // caller can tell cancel from Download by checking for items.
            LimparChavesNSUs();
            Close();
        }

        #region eventos

        /// <summary>
        /// Choosing files again appends their lines below the existing text. Use the clear link
        /// first to replace them.
        /// </summary>
        private void BtnPesquisa_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Both file buttons share openFileDialog, so FileNames always reflects the most
                // recent pick.
                lblNomeArquivoTxt.Text = openFileDialog.FileNames.Count() == 1 ? Path.GetFileName(openFileDialog.FileNames[0]) : "Mais de um arquivo selecionado";
                LerArquivosTxt();
            }
        }

        private void BtnDownload_Click(object sender, EventArgs e)
        {
            CarregarDaTela();
            // The lists are filled before closing because the caller reads ObterChaves/ObterNSUs
            // after the form closes. No DialogResult is set.
            this.Close();
        }

        /// <summary>
        /// btnFechar and the title-bar button1 both route through Fechar, so each cancel path
        /// empties the lists.
        /// </summary>
        private void BtnFechar_Click(object sender, EventArgs e)
        {
            Fechar();
        }

        private void LblLimparChaves_Click(object sender, EventArgs e)
        {
            LimparChavesNSUs();
        }

        private void PbxAutXml_Click(object sender, EventArgs e)
        {
            // The hint text follows the current mode, matching the line format that CarregarDaTela
            // accepts.
            MensagemTelaWindowsForms.Informacao($"Inserir apenas {(rdbChaves.Checked ? "chaves NF-e válidas uma" : "NSUs válidos um")} por linha.");
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            Fechar();
        }

        private void RdbChaves_CheckedChanged(object sender, EventArgs e)
        {
            AlterarLayout();
        }

        private void RdbNSUs_CheckedChanged(object sender, EventArgs e)
        {
            AlterarLayout();
        }

        /// <summary>
        /// This button is visible only in key mode (see AlterarLayout), so SPED results are always
        /// treated as keys.
        /// </summary>
        private void BtnPesquisaSPed_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                lblArquivoSped.Text = openFileDialog.FileNames.Count() == 1 ? Path.GetFileName(openFileDialog.FileNames[0]) : "Mais de um arquivo selecionado";
                LerArquivosSped();
            }
        }

        #endregion

        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. rdbChaves starts checked, so the form opens in key mode.
        /// openFileDialog allows multiple selection, which the readers loop over.
        /// txtChaves.MaxLength limits only typing, not the text added with AppendText.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmXmlPorChave));
            this.pnlTopo = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.lblTituloForm = new System.Windows.Forms.Label();
            this.btnFechar = new System.Windows.Forms.Button();
            this.btnDownload = new System.Windows.Forms.Button();
            this.lblMensagemDownload = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.btnPesquisaTxt = new System.Windows.Forms.Button();
            this.lblNomeArquivoTxt = new System.Windows.Forms.Label();
            this.lblLimparChavesNSUs = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtEmpresa = new MiteZa.SisTextBox();
            this.txtChaves = new MiteZa.SisTextBox();
            this.pbxAutXml = new System.Windows.Forms.PictureBox();
            this.rdbChaves = new System.Windows.Forms.RadioButton();
            this.rdbNSUs = new System.Windows.Forms.RadioButton();
            this.lblArquivoSped = new System.Windows.Forms.Label();
            this.btnPesquisaSPed = new System.Windows.Forms.Button();
            this.lblTotalLinhas = new System.Windows.Forms.Label();
            this.pnlTopo.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxAutXml)).BeginInit();
            this.SuspendLayout();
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
            this.pnlTopo.Size = new System.Drawing.Size(538, 40);
            this.pnlTopo.TabIndex = 151;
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
            this.button1.Location = new System.Drawing.Point(493, 2);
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
            this.lblTituloForm.Size = new System.Drawing.Size(536, 38);
            this.lblTituloForm.TabIndex = 0;
            this.lblTituloForm.Text = " Download do(s) Xml por chave(s)";
            this.lblTituloForm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnFechar
            // 
            this.btnFechar.AutoSize = true;
            this.btnFechar.BackColor = System.Drawing.Color.Firebrick;
            this.btnFechar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFechar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFechar.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFechar.ForeColor = System.Drawing.Color.Gainsboro;
            this.btnFechar.Location = new System.Drawing.Point(405, 10);
            this.btnFechar.Name = "btnFechar";
            this.btnFechar.Size = new System.Drawing.Size(120, 35);
            this.btnFechar.TabIndex = 1;
            this.btnFechar.Text = "Cancelar";
            this.btnFechar.UseVisualStyleBackColor = false;
            this.btnFechar.Click += new System.EventHandler(this.BtnFechar_Click);
            // 
            // btnDownload
            // 
            this.btnDownload.AutoSize = true;
            this.btnDownload.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.btnDownload.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDownload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDownload.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDownload.ForeColor = System.Drawing.Color.Gainsboro;
            this.btnDownload.Location = new System.Drawing.Point(279, 10);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(120, 35);
            this.btnDownload.TabIndex = 0;
            this.btnDownload.Text = "Download";
            this.btnDownload.UseVisualStyleBackColor = false;
            this.btnDownload.Click += new System.EventHandler(this.BtnDownload_Click);
            // 
            // lblMensagemDownload
            // 
            this.lblMensagemDownload.AutoSize = true;
            this.lblMensagemDownload.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.lblMensagemDownload.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.lblMensagemDownload.Location = new System.Drawing.Point(11, 180);
            this.lblMensagemDownload.Name = "lblMensagemDownload";
            this.lblMensagemDownload.Size = new System.Drawing.Size(489, 20);
            this.lblMensagemDownload.TabIndex = 152;
            this.lblMensagemDownload.Text = "Insira a baixo as Chaves/NSUs de NF-e  que deseja fazer o download.";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Gainsboro;
            this.panel3.Controls.Add(this.btnFechar);
            this.panel3.Controls.Add(this.btnDownload);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 575);
            this.panel3.Margin = new System.Windows.Forms.Padding(4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(538, 57);
            this.panel3.TabIndex = 149;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.label10.ForeColor = System.Drawing.Color.DimGray;
            this.label10.Location = new System.Drawing.Point(14, 118);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(69, 20);
            this.label10.TabIndex = 113;
            this.label10.Text = "Empresa";
            // 
            // btnPesquisaTxt
            // 
            this.btnPesquisaTxt.AutoSize = true;
            this.btnPesquisaTxt.BackColor = System.Drawing.Color.White;
            this.btnPesquisaTxt.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPesquisaTxt.FlatAppearance.BorderSize = 0;
            this.btnPesquisaTxt.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Goldenrod;
            this.btnPesquisaTxt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPesquisaTxt.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPesquisaTxt.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnPesquisaTxt.Image = ((System.Drawing.Image)(resources.GetObject("btnPesquisaTxt.Image")));
            this.btnPesquisaTxt.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPesquisaTxt.Location = new System.Drawing.Point(14, 502);
            this.btnPesquisaTxt.Name = "btnPesquisaTxt";
            this.btnPesquisaTxt.Size = new System.Drawing.Size(110, 35);
            this.btnPesquisaTxt.TabIndex = 153;
            this.btnPesquisaTxt.Text = "Escolher .txt";
            this.btnPesquisaTxt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPesquisaTxt.UseVisualStyleBackColor = false;
            this.btnPesquisaTxt.Click += new System.EventHandler(this.BtnPesquisa_Click);
            // 
            // lblNomeArquivoTxt
            // 
            this.lblNomeArquivoTxt.AutoSize = true;
            this.lblNomeArquivoTxt.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.lblNomeArquivoTxt.ForeColor = System.Drawing.Color.SeaGreen;
            this.lblNomeArquivoTxt.Location = new System.Drawing.Point(130, 508);
            this.lblNomeArquivoTxt.Name = "lblNomeArquivoTxt";
            this.lblNomeArquivoTxt.Size = new System.Drawing.Size(13, 20);
            this.lblNomeArquivoTxt.TabIndex = 154;
            this.lblNomeArquivoTxt.Text = ".";
            // 
            // lblLimparChavesNSUs
            // 
            this.lblLimparChavesNSUs.AutoSize = true;
            this.lblLimparChavesNSUs.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblLimparChavesNSUs.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblLimparChavesNSUs.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lblLimparChavesNSUs.Location = new System.Drawing.Point(425, 474);
            this.lblLimparChavesNSUs.Name = "lblLimparChavesNSUs";
            this.lblLimparChavesNSUs.Size = new System.Drawing.Size(105, 19);
            this.lblLimparChavesNSUs.TabIndex = 155;
            this.lblLimparChavesNSUs.Text = "Limpar chaves";
            this.lblLimparChavesNSUs.Click += new System.EventHandler(this.LblLimparChaves_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog1";
            this.openFileDialog.Multiselect = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(459, 46);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(64, 64);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 156;
            this.pictureBox1.TabStop = false;
            // 
            // txtEmpresa
            // 
            this.txtEmpresa.BackColor = System.Drawing.SystemColors.Window;
            this.txtEmpresa.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEmpresa.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.txtEmpresa.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.txtEmpresa.Location = new System.Drawing.Point(14, 141);
            this.txtEmpresa.MaxLength = 120;
            this.txtEmpresa.Name = "txtEmpresa";
            this.txtEmpresa.ReadOnly = true;
            this.txtEmpresa.Size = new System.Drawing.Size(511, 27);
            this.txtEmpresa.TabIndex = 157;
            this.txtEmpresa.TrocaBackColorRecebendoFoco = false;
            // 
            // txtChaves
            // 
            this.txtChaves.BackColor = System.Drawing.SystemColors.Window;
            this.txtChaves.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtChaves.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            this.txtChaves.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(46)))), ((int)(((byte)(59)))));
            this.txtChaves.Location = new System.Drawing.Point(14, 203);
            this.txtChaves.MaxLength = 22000;
            this.txtChaves.Multiline = true;
            this.txtChaves.Name = "txtChaves";
            this.txtChaves.Size = new System.Drawing.Size(511, 273);
            this.txtChaves.TabIndex = 141;
            this.txtChaves.TrocaBackColorRecebendoFoco = false;
            // 
            // pbxAutXml
            // 
            this.pbxAutXml.Image = ((System.Drawing.Image)(resources.GetObject("pbxAutXml.Image")));
            this.pbxAutXml.Location = new System.Drawing.Point(508, 178);
            this.pbxAutXml.Name = "pbxAutXml";
            this.pbxAutXml.Size = new System.Drawing.Size(17, 24);
            this.pbxAutXml.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbxAutXml.TabIndex = 158;
            this.pbxAutXml.TabStop = false;
            this.pbxAutXml.Click += new System.EventHandler(this.PbxAutXml_Click);
            // 
            // rdbChaves
            // 
            this.rdbChaves.AutoSize = true;
            this.rdbChaves.BackColor = System.Drawing.Color.Transparent;
            this.rdbChaves.Checked = true;
            this.rdbChaves.FlatAppearance.CheckedBackColor = System.Drawing.Color.DimGray;
            this.rdbChaves.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.rdbChaves.ForeColor = System.Drawing.Color.DimGray;
            this.rdbChaves.Location = new System.Drawing.Point(384, 116);
            this.rdbChaves.Name = "rdbChaves";
            this.rdbChaves.Size = new System.Drawing.Size(73, 21);
            this.rdbChaves.TabIndex = 159;
            this.rdbChaves.TabStop = true;
            this.rdbChaves.Text = "Chaves";
            this.rdbChaves.UseVisualStyleBackColor = false;
            this.rdbChaves.CheckedChanged += new System.EventHandler(this.RdbChaves_CheckedChanged);
            // 
            // rdbNSUs
            // 
            this.rdbNSUs.AutoSize = true;
            this.rdbNSUs.BackColor = System.Drawing.Color.Transparent;
            this.rdbNSUs.FlatAppearance.CheckedBackColor = System.Drawing.Color.DimGray;
            this.rdbNSUs.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.rdbNSUs.ForeColor = System.Drawing.Color.DimGray;
            this.rdbNSUs.Location = new System.Drawing.Point(463, 116);
            this.rdbNSUs.Name = "rdbNSUs";
            this.rdbNSUs.Size = new System.Drawing.Size(55, 21);
            this.rdbNSUs.TabIndex = 160;
            this.rdbNSUs.Text = "NSU";
            this.rdbNSUs.UseVisualStyleBackColor = false;
            this.rdbNSUs.CheckedChanged += new System.EventHandler(this.RdbNSUs_CheckedChanged);
            // 
            // lblArquivoSped
            // 
            this.lblArquivoSped.AutoSize = true;
            this.lblArquivoSped.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.lblArquivoSped.ForeColor = System.Drawing.Color.SeaGreen;
            this.lblArquivoSped.Location = new System.Drawing.Point(130, 542);
            this.lblArquivoSped.Name = "lblArquivoSped";
            this.lblArquivoSped.Size = new System.Drawing.Size(13, 20);
            this.lblArquivoSped.TabIndex = 162;
            this.lblArquivoSped.Text = ".";
            // 
            // btnPesquisaSPed
            // 
            this.btnPesquisaSPed.AutoSize = true;
            this.btnPesquisaSPed.BackColor = System.Drawing.Color.White;
            this.btnPesquisaSPed.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPesquisaSPed.FlatAppearance.BorderSize = 0;
            this.btnPesquisaSPed.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Goldenrod;
            this.btnPesquisaSPed.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPesquisaSPed.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPesquisaSPed.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnPesquisaSPed.Image = ((System.Drawing.Image)(resources.GetObject("btnPesquisaSPed.Image")));
            this.btnPesquisaSPed.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPesquisaSPed.Location = new System.Drawing.Point(14, 536);
            this.btnPesquisaSPed.Name = "btnPesquisaSPed";
            this.btnPesquisaSPed.Size = new System.Drawing.Size(110, 35);
            this.btnPesquisaSPed.TabIndex = 161;
            this.btnPesquisaSPed.Text = "    SPED .txt";
            this.btnPesquisaSPed.UseVisualStyleBackColor = false;
            this.btnPesquisaSPed.Click += new System.EventHandler(this.BtnPesquisaSPed_Click);
            // 
            // lblTotalLinhas
            // 
            this.lblTotalLinhas.AutoSize = true;
            this.lblTotalLinhas.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblTotalLinhas.ForeColor = System.Drawing.Color.DimGray;
            this.lblTotalLinhas.Location = new System.Drawing.Point(12, 476);
            this.lblTotalLinhas.Name = "lblTotalLinhas";
            this.lblTotalLinhas.Size = new System.Drawing.Size(69, 19);
            this.lblTotalLinhas.TabIndex = 163;
            this.lblTotalLinhas.Text = "0 linha(s)";
            // 
            // FrmXmlPorChave
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(538, 632);
            this.ControlBox = false;
            this.Controls.Add(this.lblTotalLinhas);
            this.Controls.Add(this.lblArquivoSped);
            this.Controls.Add(this.btnPesquisaSPed);
            this.Controls.Add(this.rdbNSUs);
            this.Controls.Add(this.rdbChaves);
            this.Controls.Add(this.pbxAutXml);
            this.Controls.Add(this.txtEmpresa);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblNomeArquivoTxt);
            this.Controls.Add(this.btnPesquisaTxt);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.pnlTopo);
            this.Controls.Add(this.lblMensagemDownload);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.txtChaves);
            this.Controls.Add(this.lblLimparChavesNSUs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmXmlPorChave";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.pnlTopo.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxAutXml)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
