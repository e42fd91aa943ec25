/*
 * Shows and edits the program's license registration for the stored account. On opening, it loads
 * general settings and fills the screen from the stored account and registration record. In demo
 * mode it counts down fifteen days; otherwise it shows the expiry month decoded from the stored
 * code. Verificar checks a typed code against an ID built from the account IDs, the name and the
 * application text. BuscarRegistroOnline fetches a code online and keeps the returned IDs in two
 * fields that Salvar may reuse. Salvar writes the account and the record, commits once, then
 * refills the screen through PreencherTela.
 */
using ClProtecaoZenroren;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Forms.ApplicationsObjects;
using Zenroren.MDFe.Forms.Services;
using System;
using System.Linq;
using System.Windows.Forms;
using Unity;

namespace Zenroren.MDFe.Forms
{
    public class FrmReistroManual : Form
    {
        private readonly IContaUsuarioRepository _contaUsuarioRepository;
        private readonly IRegistroRepository _registroRepository;
        private readonly IConfiguracaoGeralRepository _configuracaoGeralRepository;
        /// <summary>
        /// Pid and Cid from the last successful online lookup. They stay set after later failed
        /// lookups, so BuscarRegistroOnline keeps returning them.
        /// </summary>
        private int _zenrorenIdOriginal;
        private int _clienteIdOriginal;
        private Domain.Models.ConfiguracaoGeral _configuracaoGeral;

        private System.ComponentModel.IContainer components;
        private Label lblQtdRegistros;
        private Button btnFechar;
        private Panel panel3;
        private Button btnSalvar;
        private Label lblTituloForm;
        private Panel pnlTopo;
        private Button button1;
        private Label label4;
        private MiteZa.SisTextBox txtNomeRegistro;
        private MiteZa.SisTextBox txtCnpj;
        private Label label1;
        private NumericUpDown txtRevendaId;
        private Label label2;
        private MiteZa.SisTextBox txtRegistro;
        private MiteZa.SisTextBox txtAplicacao;
        private Label label3;
        private Label label5;
        private CheckBox ckbDesmostracao;
        private Button btnRegistroOnline;
        private Label lblDataExpiracao;
        private Label label6;
        private Button btnVerificar;
        private NumericUpDown txtClienteId;
        private Label lblDemoRestante;

        public FrmReistroManual()
        {
            _contaUsuarioRepository = StartUnity.container.Resolve<IContaUsuarioRepository>();
            _registroRepository = StartUnity.container.Resolve<IRegistroRepository>();
            _configuracaoGeralRepository = StartUnity.container.Resolve<IConfiguracaoGeralRepository>();

            InitializeComponent();

            // Settings must be loaded before PreencherTela, which reads them to choose which IDs
            // to show. InitializeComponent runs first so the controls exist.
            _configuracaoGeral = _configuracaoGeralRepository.ObterPorId(1).Result;

            PreencherTela();
        }

        /// <summary>
        /// Decrypts the code and reads its first six characters as a two-digit month followed by a
        /// four-digit year, returning day 1 of that month. For example, a leading 12 and then four
        /// year digits give December of that year. It throws if decryption fails, the text is
        /// shorter than six characters or the month is out of range.
        /// </summary>
        public DateTime ObterDataVencimento(string registro)
        {
            int mesVencimento;
            int anoVencimento;
            DateTime registroVencimentoObject;

            var registroDescriptografado = Protecao.decriptaZenroren(registro);
            mesVencimento = int.Parse(registroDescriptografado.Substring(0, 2));
            anoVencimento = int.Parse(registroDescriptografado.Substring(2, 4));

            registroVencimentoObject = new DateTime(anoVencimento, mesVencimento, 1);

            return registroVencimentoObject;
        }

        public void PreencherTela()
        {
            var registro = _registroRepository.ObterRegistro().Result;
            var contaUsuario = _contaUsuarioRepository.ObterTodos().Result.FirstOrDefault();

            txtNomeRegistro.Text = string.IsNullOrEmpty(contaUsuario?.NomeRegistro) ? "ZENROREN - DEMONSTRACAO" : contaUsuario.NomeRegistro;
            txtCnpj.Text = contaUsuario.DocumentoEmpresa.NumeroFormatado;
            // A positive second ID is shown unless the settings force the primary one. For
            // example, RevendaId 5 with RevendaMiraId 9 shows 9, or 5 when forced. The client ID
            // below follows the same rule.
            txtRevendaId.Value = (contaUsuario.RevendaMiraId > 0) 
                ? (_configuracaoGeral.ForcarVisualizarZenrorenId) ? contaUsuario.RevendaId : contaUsuario.RevendaMiraId 
                : contaUsuario.RevendaId;

            txtClienteId.Value = (contaUsuario.ClienteMiraId > 0)
                ? (_configuracaoGeral.ForcarVisualizarZenrorenId) ? contaUsuario.ClienteId : contaUsuario.ClienteMiraId
                : contaUsuario.ClienteId;

            // Demo mode is on when the account is missing or either of its IDs is not positive.
            ckbDesmostracao.Checked = ((contaUsuario?.RevendaId > 0 && contaUsuario.ClienteId > 0) ? 0 : 1) == 1;
            txtRegistro.Text = string.IsNullOrEmpty(contaUsuario?.NomeRegistro) ? "" : registro.NumeroRegistro;

            if (ckbDesmostracao.Checked)
            {
                // Days left are counted from the account's registration date. Registered 4 days
                // ago gives 11; at 15 days or more the result is zero or less and the label reads
                // expired.
                var dias = 15 - (FrmMain.dataAtual.Date - contaUsuario.DataCadastro.Date).Days;
                lblDemoRestante.Text = (dias <= 0) ? "Expirado !" : $"{dias} dia(s) p/ terminar demostração ";
                return;
            }

            // Reached only outside demo mode, where the stored code is always shown.
            txtRegistro.Text = registro.NumeroRegistro;

            // A stored code that cannot be read has no expiry; the screen still opens to replace it.
            try
            {
                lblDataExpiracao.Text = ObterDataVencimento(registro.NumeroRegistro).ToString("MM/yyyy");
            }
            catch (Exception)
            {
                lblDataExpiracao.Text = "Inválido";
            }

        }

        /// <summary>
        /// Registers account 1 with the form's IDs and name, copies the typed code into the
        /// registration record and marks the record as demo when the client ID is zero or less
        /// after registering. Both changes are committed together through the account repository's
        /// unit of work before the screen is refilled.
        /// </summary>
        public async void Salvar()
        {
            var contaUsuario = _contaUsuarioRepository.ObterPorId(1).Result;

            // With series 23, the online lookup runs first and overwrites the code box, which is
            // then saved below. Its IDs go first and the typed IDs second. Otherwise the typed IDs
            // go first and zeros fill the other two.
            if ((int)txtRevendaId.Value == 23)
            {
                var registroOnline = BuscarRegistroOnline();
                contaUsuario.Registrar(registroOnline.Pid, registroOnline.Cid, (int)txtRevendaId.Value, (int)txtClienteId.Value, txtNomeRegistro.Text);
            }
            else
            {
                contaUsuario.Registrar((int)txtRevendaId.Value, (int)txtClienteId.Value, 0, 0, txtNomeRegistro.Text);
            }

            _contaUsuarioRepository.Alterar(contaUsuario);

            var registro = _registroRepository.ObterRegistro().Result;
            registro.NumeroRegistro = txtRegistro.Text;
            registro.Demostracao = (contaUsuario.ClienteId <= 0);

            _registroRepository.Alterar(registro);
            await _contaUsuarioRepository.UnitOfWork.Commit();

            PreencherTela();

            MensagemTelaWindowsForms.Informacao("Salvo com sucesso!");
        }

        /// <summary>
        /// Checks the fields in order and stops at the first failure with a single alert. Both
        /// numeric IDs must be non-zero.
        /// </summary>
        public bool ValidarDados()
        {
            if (string.IsNullOrEmpty(txtNomeRegistro.Text))
            {
                MensagemTelaWindowsForms.Alerta("Nome do cliente inválido");
                return false;
            }

            if (string.IsNullOrEmpty(txtAplicacao.Text))
            {
                MensagemTelaWindowsForms.Alerta("Aplicação inválida");
                return false;
            }

            if (string.IsNullOrEmpty(txtRegistro.Text))
            {
                MensagemTelaWindowsForms.Alerta("Registro inválido");
                return false;
            }

            if (txtRevendaId.Value == 0 || txtClienteId.Value == 0)
            {
                MensagemTelaWindowsForms.Alerta("Série inválida");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Compares the integer after the sixth character of the decrypted code with the ID
        /// generated from the stored account's reseller and client IDs plus the typed name and
        /// application text. A missing account gives false.
        /// </summary>
        public bool Verificar()
        {
            var contaUsuario = _contaUsuarioRepository.ObterPorId(1).Result;

            if (contaUsuario is null)
                return false;

            // A code that cannot be read belongs to no account.
            try
            {
                var registroDescriptografado = Protecao.decriptaZenroren(txtRegistro.Text);

                if (Protecao.geraID(contaUsuario.RevendaId, contaUsuario.ClienteId, txtNomeRegistro.Text, txtAplicacao.Text) == int.Parse(registroDescriptografado.Substring(6)))
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Text that fails to parse leaves its ID at zero for the service call. On success, both
        /// the record and the code box take the returned key, and the two fields take Pid and Cid.
        /// No commit is made here; Salvar is where the unit of work commits. Passing false hides
        /// the failure alert.
        /// </summary>
        public RegistroOnline BuscarRegistroOnline(bool visualizarMensagem = true)
        {
            int.TryParse(txtRevendaId.Text, out int serieId);
            int.TryParse(txtClienteId.Text, out int clienteId);

            var licencaOnline = RegistroOnlineService.BuscarRegistroOnline(serieId, clienteId);

            if (licencaOnline != null)
            {
                var registro = _registroRepository.ObterRegistro().Result;
                if (registro is null)
                    registro = new Domain.Models.Registro();

                registro.NumeroRegistro = licencaOnline.ChaveRegistro;
                txtRegistro.Text = licencaOnline.ChaveRegistro;
                _zenrorenIdOriginal = licencaOnline.Pid;
                _clienteIdOriginal = licencaOnline.Cid;

                _registroRepository.Alterar(registro);
            }
            else if (visualizarMensagem)
            {
                MensagemTelaWindowsForms.Alerta("Não foi possível obter o registro online!");
            }

            // Returns a filled result whenever a positive Pid is held, even one kept from an
            // earlier call, and an empty one otherwise.
            if (_zenrorenIdOriginal > 0)
                return new RegistroOnline(txtRegistro.Text, "EldeVex", _zenrorenIdOriginal, _clienteIdOriginal);
            else
                return new RegistroOnline();
        }

        private void BtnSalvar_Click(object sender, EventArgs e)
        {
            if (ValidarDados())
                Salvar();
        }

        private void BtnFechar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The expiry label is refreshed only after Verificar succeeds, by which point the typed
        /// code has already decrypted.
        /// </summary>
        private void BtnVerificar_Click(object sender, EventArgs e)
        {
            if (Verificar())
            {
                lblDataExpiracao.Text = ObterDataVencimento(txtRegistro.Text).ToString("MM/yyyy");
                MessageBox.Show("Registro OK");
            }
            else
            {
                MessageBox.Show("Registro Inválido");
            }
        }

        /// <summary>
        /// Saves automatically only when the stored account still lacks a reseller or client ID.
        /// Otherwise the fetched code stays in the form until Salvar is pressed.
        /// </summary>
        private void BtnRegistroOnline_Click(object sender, EventArgs e)
        {
            if (BuscarRegistroOnline().Cid > 0)
            {
                var contaUsuario = _contaUsuarioRepository.ObterTodos().Result.FirstOrDefault();
                if (contaUsuario.RevendaId == 0 || contaUsuario.ClienteId == 0)
                {
                    Salvar();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// txtAplicacao is read-only with fixed text, which ValidarDados requires and Verificar
        /// feeds into the generated ID. txtRevendaId keeps the NumericUpDown default range of 0 to
        /// 100, while txtClienteId allows up to 1000000.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmReistroManual));
            lblQtdRegistros = new Label();
            btnFechar = new Button();
            panel3 = new Panel();
            btnSalvar = new Button();
            lblTituloForm = new Label();
            pnlTopo = new Panel();
            button1 = new Button();
            label4 = new Label();
            txtNomeRegistro = new MiteZa.SisTextBox();
            txtCnpj = new MiteZa.SisTextBox();
            label1 = new Label();
            txtRevendaId = new NumericUpDown();
            label2 = new Label();
            txtRegistro = new MiteZa.SisTextBox();
            txtAplicacao = new MiteZa.SisTextBox();
            label3 = new Label();
            label5 = new Label();
            ckbDesmostracao = new CheckBox();
            btnRegistroOnline = new Button();
            lblDataExpiracao = new Label();
            label6 = new Label();
            btnVerificar = new Button();
            txtClienteId = new NumericUpDown();
            lblDemoRestante = new Label();
            panel3.SuspendLayout();
            pnlTopo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtRevendaId).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtClienteId).BeginInit();
            SuspendLayout();

            // lblQtdRegistros
            lblQtdRegistros.AutoSize = true;
            lblQtdRegistros.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblQtdRegistros.ForeColor = System.Drawing.Color.DimGray;
            lblQtdRegistros.Location = new System.Drawing.Point(9, 3);
            lblQtdRegistros.Name = "lblQtdRegistros";
            lblQtdRegistros.Size = new System.Drawing.Size(0, 19);
            lblQtdRegistros.TabIndex = 11;

            // btnFechar
            btnFechar.AutoSize = true;
            btnFechar.BackColor = System.Drawing.Color.Firebrick;
            btnFechar.Cursor = Cursors.Hand;
            btnFechar.FlatStyle = FlatStyle.Flat;
            btnFechar.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnFechar.ForeColor = System.Drawing.Color.Gainsboro;
            btnFechar.Location = new System.Drawing.Point(463, 10);
            btnFechar.Name = "btnFechar";
            btnFechar.Size = new System.Drawing.Size(120, 35);
            btnFechar.TabIndex = 1;
            btnFechar.Text = "Fechar";
            btnFechar.UseVisualStyleBackColor = false;
            btnFechar.Click += new EventHandler(BtnFechar_Click);

            // panel3
            panel3.BackColor = System.Drawing.Color.Gainsboro;
            panel3.Controls.Add(lblQtdRegistros);
            panel3.Controls.Add(btnFechar);
            panel3.Controls.Add(btnSalvar);
            panel3.Dock = DockStyle.Bottom;
            panel3.Location = new System.Drawing.Point(0, 393);
            panel3.Margin = new Padding(4);
            panel3.Name = "panel3";
            panel3.Size = new System.Drawing.Size(595, 57);
            panel3.TabIndex = 160;

            // btnSalvar
            btnSalvar.AutoSize = true;
            btnSalvar.BackColor = System.Drawing.Color.FromArgb(37, 46, 59);
            btnSalvar.Cursor = Cursors.Hand;
            btnSalvar.FlatStyle = FlatStyle.Flat;
            btnSalvar.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnSalvar.ForeColor = System.Drawing.Color.Gainsboro;
            btnSalvar.Location = new System.Drawing.Point(337, 10);
            btnSalvar.Name = "btnSalvar";
            btnSalvar.Size = new System.Drawing.Size(120, 35);
            btnSalvar.TabIndex = 0;
            btnSalvar.Text = "Salvar";
            btnSalvar.UseVisualStyleBackColor = false;
            btnSalvar.Click += new EventHandler(BtnSalvar_Click);

            // lblTituloForm
            lblTituloForm.BackColor = System.Drawing.Color.FromArgb(37, 46, 59);
            lblTituloForm.Dock = DockStyle.Fill;
            lblTituloForm.Font = new System.Drawing.Font("Segoe UI", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblTituloForm.ForeColor = System.Drawing.SystemColors.Window;
            lblTituloForm.Location = new System.Drawing.Point(0, 0);
            lblTituloForm.Name = "lblTituloForm";
            lblTituloForm.Size = new System.Drawing.Size(593, 38);
            lblTituloForm.TabIndex = 0;
            lblTituloForm.Text = " Registro Manual";
            lblTituloForm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // pnlTopo
            pnlTopo.BackColor = System.Drawing.Color.DarkGray;
            pnlTopo.BorderStyle = BorderStyle.FixedSingle;
            pnlTopo.Controls.Add(button1);
            pnlTopo.Controls.Add(lblTituloForm);
            pnlTopo.Dock = DockStyle.Top;
            pnlTopo.Location = new System.Drawing.Point(0, 0);
            pnlTopo.Name = "pnlTopo";
            pnlTopo.Size = new System.Drawing.Size(595, 40);
            pnlTopo.TabIndex = 161;

            // button1
            button1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            button1.BackColor = System.Drawing.Color.FromArgb(37, 46, 59);
            button1.Cursor = Cursors.Hand;
            button1.FlatAppearance.BorderSize = 0;
            button1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            button1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Red;
            button1.FlatStyle = FlatStyle.Flat;
            button1.Image = (System.Drawing.Image)resources.GetObject("button1.Image");
            button1.Location = new System.Drawing.Point(550, 2);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(40, 34);
            button1.TabIndex = 1;
            button1.UseVisualStyleBackColor = false;
            button1.Click += new EventHandler(Button1_Click);

            // label4
            label4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            label4.ForeColor = System.Drawing.Color.DimGray;
            label4.Location = new System.Drawing.Point(12, 50);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(122, 20);
            label4.TabIndex = 162;
            label4.Text = "Nome Registro*";

            // txtNomeRegistro
            txtNomeRegistro.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtNomeRegistro.BackColor = System.Drawing.SystemColors.Window;
            txtNomeRegistro.BorderStyle = BorderStyle.FixedSingle;
            txtNomeRegistro.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            txtNomeRegistro.ForeColor = System.Drawing.Color.FromArgb(37, 46, 59);
            txtNomeRegistro.Location = new System.Drawing.Point(13, 73);
            txtNomeRegistro.MaxLength = 100;
            txtNomeRegistro.Name = "txtNomeRegistro";
            txtNomeRegistro.Size = new System.Drawing.Size(373, 27);
            txtNomeRegistro.TabIndex = 157;
            txtNomeRegistro.TrocaBackColorRecebendoFoco = false;

            // txtCnpj
            txtCnpj.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtCnpj.BackColor = System.Drawing.SystemColors.Window;
            txtCnpj.BorderStyle = BorderStyle.FixedSingle;
            txtCnpj.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            txtCnpj.ForeColor = System.Drawing.Color.FromArgb(37, 46, 59);
            txtCnpj.Location = new System.Drawing.Point(392, 73);
            txtCnpj.MaxLength = 100;
            txtCnpj.Name = "txtCnpj";
            txtCnpj.ReadOnly = true;
            txtCnpj.Size = new System.Drawing.Size(191, 27);
            txtCnpj.TabIndex = 165;
            txtCnpj.TrocaBackColorRecebendoFoco = false;

            // label1
            label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            label1.ForeColor = System.Drawing.Color.DimGray;
            label1.Location = new System.Drawing.Point(388, 50);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(45, 20);
            label1.TabIndex = 166;
            label1.Text = "CNPJ";

            // txtRevendaId
            txtRevendaId.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            txtRevendaId.Location = new System.Drawing.Point(16, 153);
            txtRevendaId.Name = "txtRevendaId";
            txtRevendaId.Size = new System.Drawing.Size(59, 27);
            txtRevendaId.TabIndex = 167;

            // label2
            label2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            label2.ForeColor = System.Drawing.Color.DimGray;
            label2.Location = new System.Drawing.Point(12, 130);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(126, 20);
            label2.TabIndex = 169;
            label2.Text = "Número de Série";

            // txtRegistro
            txtRegistro.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtRegistro.BackColor = System.Drawing.SystemColors.Window;
            txtRegistro.BorderStyle = BorderStyle.FixedSingle;
            txtRegistro.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            txtRegistro.ForeColor = System.Drawing.Color.FromArgb(37, 46, 59);
            txtRegistro.Location = new System.Drawing.Point(16, 260);
            txtRegistro.MaxLength = 100;
            txtRegistro.Name = "txtRegistro";
            txtRegistro.Size = new System.Drawing.Size(191, 27);
            txtRegistro.TabIndex = 170;
            txtRegistro.TrocaBackColorRecebendoFoco = false;

            // txtAplicacao
            txtAplicacao.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtAplicacao.BackColor = System.Drawing.SystemColors.Window;
            txtAplicacao.BorderStyle = BorderStyle.FixedSingle;
            txtAplicacao.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            txtAplicacao.ForeColor = System.Drawing.Color.FromArgb(37, 46, 59);
            txtAplicacao.Location = new System.Drawing.Point(213, 260);
            txtAplicacao.MaxLength = 100;
            txtAplicacao.Name = "txtAplicacao";
            txtAplicacao.ReadOnly = true;
            txtAplicacao.Size = new System.Drawing.Size(373, 27);
            txtAplicacao.TabIndex = 171;
            txtAplicacao.Text = "EldeVex";
            txtAplicacao.TrocaBackColorRecebendoFoco = false;

            // label3
            label3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            label3.ForeColor = System.Drawing.Color.DimGray;
            label3.Location = new System.Drawing.Point(213, 237);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(76, 20);
            label3.TabIndex = 172;
            label3.Text = "Aplicação";

            // label5
            label5.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            label5.ForeColor = System.Drawing.Color.DimGray;
            label5.Location = new System.Drawing.Point(12, 237);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(68, 20);
            label5.TabIndex = 173;
            label5.Text = "Registro";

            // ckbDesmostracao
            ckbDesmostracao.AutoSize = true;
            ckbDesmostracao.Enabled = false;
            ckbDesmostracao.Font = new System.Drawing.Font("Verdana", 10F);
            ckbDesmostracao.ForeColor = System.Drawing.SystemColors.ControlText;
            ckbDesmostracao.Location = new System.Drawing.Point(458, 293);
            ckbDesmostracao.Margin = new Padding(4);
            ckbDesmostracao.Name = "ckbDesmostracao";
            ckbDesmostracao.Size = new System.Drawing.Size(128, 21);
            ckbDesmostracao.TabIndex = 175;
            ckbDesmostracao.Text = "Desmostracao";
            ckbDesmostracao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            ckbDesmostracao.UseVisualStyleBackColor = true;

            // btnRegistroOnline
            btnRegistroOnline.BackColor = System.Drawing.Color.Indigo;
            btnRegistroOnline.FlatStyle = FlatStyle.Flat;
            btnRegistroOnline.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnRegistroOnline.ForeColor = System.Drawing.SystemColors.Window;
            btnRegistroOnline.Location = new System.Drawing.Point(414, 333);
            btnRegistroOnline.Name = "btnRegistroOnline";
            btnRegistroOnline.Size = new System.Drawing.Size(169, 29);
            btnRegistroOnline.TabIndex = 176;
            btnRegistroOnline.Text = "Obter Registro Online";
            btnRegistroOnline.UseVisualStyleBackColor = false;
            btnRegistroOnline.Click += new EventHandler(BtnRegistroOnline_Click);

            // lblDataExpiracao
            lblDataExpiracao.AutoSize = true;
            lblDataExpiracao.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblDataExpiracao.ForeColor = System.Drawing.Color.DodgerBlue;
            lblDataExpiracao.Location = new System.Drawing.Point(161, 339);
            lblDataExpiracao.Name = "lblDataExpiracao";
            lblDataExpiracao.Size = new System.Drawing.Size(68, 17);
            lblDataExpiracao.TabIndex = 179;
            lblDataExpiracao.Text = "00/0000";

            // label6
            label6.AutoSize = true;
            label6.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            label6.ForeColor = System.Drawing.SystemColors.ControlText;
            label6.Location = new System.Drawing.Point(13, 339);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(142, 17);
            label6.TabIndex = 178;
            label6.Text = "Data da Expiração:";

            // btnVerificar
            btnVerificar.BackColor = System.Drawing.Color.DimGray;
            btnVerificar.FlatStyle = FlatStyle.Flat;
            btnVerificar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnVerificar.ForeColor = System.Drawing.SystemColors.Window;
            btnVerificar.Image = (System.Drawing.Image)resources.GetObject("btnVerificar.Image");
            btnVerificar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnVerificar.Location = new System.Drawing.Point(16, 293);
            btnVerificar.Name = "btnVerificar";
            btnVerificar.Size = new System.Drawing.Size(92, 30);
            btnVerificar.TabIndex = 177;
            btnVerificar.Text = "Verificar";
            btnVerificar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnVerificar.UseVisualStyleBackColor = false;
            btnVerificar.Click += new EventHandler(BtnVerificar_Click);

            // txtClienteId
            txtClienteId.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            txtClienteId.Location = new System.Drawing.Point(81, 153);
            txtClienteId.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            txtClienteId.Name = "txtClienteId";
            txtClienteId.Size = new System.Drawing.Size(103, 27);
            txtClienteId.TabIndex = 180;

            // lblDemoRestante
            lblDemoRestante.AutoSize = true;
            lblDemoRestante.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblDemoRestante.ForeColor = System.Drawing.Color.DodgerBlue;
            lblDemoRestante.Location = new System.Drawing.Point(214, 294);
            lblDemoRestante.Name = "lblDemoRestante";
            lblDemoRestante.Size = new System.Drawing.Size(13, 17);
            lblDemoRestante.TabIndex = 181;
            lblDemoRestante.Text = ".";

            // FrmReistroManual
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(595, 450);
            ControlBox = false;
            Controls.Add(lblDemoRestante);
            Controls.Add(ckbDesmostracao);
            Controls.Add(txtClienteId);
            Controls.Add(lblDataExpiracao);
            Controls.Add(label6);
            Controls.Add(btnVerificar);
            Controls.Add(btnRegistroOnline);
            Controls.Add(label5);
            Controls.Add(label3);
            Controls.Add(txtAplicacao);
            Controls.Add(txtRegistro);
            Controls.Add(label2);
            Controls.Add(txtRevendaId);
            Controls.Add(label1);
            Controls.Add(txtCnpj);
            Controls.Add(panel3);
            Controls.Add(pnlTopo);
            Controls.Add(label4);
            Controls.Add(txtNomeRegistro);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Name = "FrmReistroManual";
            StartPosition = FormStartPosition.CenterScreen;
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            pnlTopo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)txtRevendaId).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtClienteId).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
