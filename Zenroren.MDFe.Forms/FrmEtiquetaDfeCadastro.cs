/*
 * Edits one tag, made of a description plus background and text colours, in a fixed-size dialog.
 * It creates a new tag when constructed with null and updates the given tag otherwise. The label
 * lblCor is both the live preview and the only place the chosen colours are held: the colour
 * buttons set its BackColor and ForeColor, PreencherTela loads them from the tag, and Incluir and
 * Alterar read them back as strings. Saving goes through the repository resolved from the Unity
 * container and ends with a UnitOfWork commit before the form closes.
 */
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using Zenroren.MDFe.Forms.ApplicationsObjects;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Unity;

namespace Zenroren.MDFe.Forms;

public class FrmEtiquetaDfeCadastro : Form
{
    /// <summary>
    /// Resolved once in the constructor from StartUnity.container and shared by the insert and
    /// update paths.
    /// </summary>
    private readonly IEtiquetaDfeRepository _etiquetaDfeRepository;
    /// <summary>
    /// Null while creating. Incluir assigns the newly built tag, and Alterar replaces it with the
    /// reloaded one.
    /// </summary>
    private EtiquetaDfe _etiquetaDfe;
    private IContainer components;
    private Label lblQtdRegistros;
    private Button btnFechar;
    private Panel panel3;
    private Button btnSalvar;
    private Button button1;
    private Label lblTituloForm;
    private Panel pnlTopo;
    private Label label1;
    private Label label4;
    private MiteZa.SisTextBox txtDescricao;
    private Button btnCor;
    private Button btnCorLetra;
    private Label lblCor;
    public FrmEtiquetaDfeCadastro(EtiquetaDfe etiquetaDfe)
    {
        _etiquetaDfeRepository = StartUnity.container.Resolve<IEtiquetaDfeRepository>();
        _etiquetaDfe = etiquetaDfe;
        // InitializeComponent has to run before lblCor is touched, because it is what creates the
        // label.
        InitializeComponent();
        // These are the defaults for a new tag; PreencherTela replaces them when editing.
        lblCor.BackColor = Color.CornflowerBlue;
        lblCor.ForeColor = Color.Black;
        PreencherTela();
    }

    /// <summary>
    /// Returns at once for a new tag, keeping the constructor defaults. Otherwise it turns the
    /// stored colour strings back into Color values for the preview.
    /// </summary>
    public void PreencherTela()
    {
        if (_etiquetaDfe == null)
            return;

        txtDescricao.Text = _etiquetaDfe.Descricao;
        lblCor.BackColor = ColorConvert.ConvertStringToColor(_etiquetaDfe.CorFundo);
        lblCor.ForeColor = ColorConvert.ConvertStringToColor(_etiquetaDfe.CorLetra);
    }

    public async Task Incluir()
    {
        // Colours are stored as Color.ToString() text, such as "Color [CornflowerBlue]" for a
        // named colour or "Color [A=255, R=.., G=.., B=..]" otherwise, and matching compares that
        // text.
        _etiquetaDfe = EtiquetaDfe.Factory.Create(txtDescricao.Text, lblCor.BackColor.ToString(), lblCor.ForeColor.ToString());

        var etiquetaDfeExistente = await _etiquetaDfeRepository.ObterPorDescricao(txtDescricao.Text);
        if (etiquetaDfeExistente != null)
        {
            // A tag counts as a duplicate only when the description and both colour strings match;
            // the same description with other colours is added as a new tag.
            if (etiquetaDfeExistente.CorFundo == lblCor.BackColor.ToString() && etiquetaDfeExistente.CorLetra == lblCor.ForeColor.ToString())
            {
                MensagemTelaWindowsForms.Alerta("Essa etiqueta já exite");
                // Returning here skips the insert, but BtnSalvar_Click still closes the form after
                // the alert.
                return;
            }
        }

        _etiquetaDfeRepository.Adicionar(_etiquetaDfe);
        await _etiquetaDfeRepository.UnitOfWork.Commit();
    }

    public async Task Alterar()
    {
        // Reloads the tag by Id so the edit is applied to the stored instance.
        _etiquetaDfe = await _etiquetaDfeRepository.ObterPorId(_etiquetaDfe.Id);

        // Applies the form's current description and colours to the reloaded tag, in the same
        // string format Incluir uses.
        _etiquetaDfe.Alterar(txtDescricao.Text, lblCor.BackColor.ToString(), lblCor.ForeColor.ToString());

        _etiquetaDfeRepository.Alterar(_etiquetaDfe);
        await _etiquetaDfeRepository.UnitOfWork.Commit();
    }

    private void BtnCor_Click(object sender, EventArgs e)
    {
        var colorDialog = new ColorDialog();
        // The dialog offers solid colours only, and the chosen one becomes the preview's
        // background. Cancelling leaves the current colour as it is.
        colorDialog.SolidColorOnly = true;

        if (colorDialog.ShowDialog() == DialogResult.OK)
            lblCor.BackColor = colorDialog.Color;
    }

    /// <summary>
    /// If Incluir or Alterar throws, the exception is not caught here and Close is not reached.
    /// </summary>
    private async void BtnSalvar_Click(object sender, EventArgs e)
    {
        // A null tag means the form was opened to create one; otherwise it edits the tag it was
        // given. The save is awaited so the form closes after it has been written.
        if (_etiquetaDfe == null)
            await Incluir();
        else
            await Alterar();

        Close();
    }

    private void BtnFechar_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void BtnCorLetra_Click(object sender, EventArgs e)
    {
        // Works like BtnCor_Click but sets the preview's text colour, which is saved as CorLetra.
        var colorDialog = new ColorDialog();
        colorDialog.SolidColorOnly = true;

        if (colorDialog.ShowDialog() == DialogResult.OK)
            lblCor.ForeColor = colorDialog.Color;
    }

    private void TxtDescricao_Leave(object sender, EventArgs e)
    {
        // With an empty description, the preview falls back to its default caption.
        lblCor.Text = string.IsNullOrEmpty(txtDescricao.Text) ? "Cor Letra" : txtDescricao.Text;
    }

    protected override void Dispose(bool disposing)
    {
        // Disposes the designer component container when one exists, then lets the base form
        // release its own resources.
        if (disposing && components is not null)
            components.Dispose();

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout. The title bar's image button, button1, uses the same close handler as
    /// Fechar, txtDescricao is limited to 100 characters, and the form has no control box.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(FrmEtiquetaDfeCadastro));
        lblQtdRegistros = new Label();
        btnFechar = new Button();
        panel3 = new Panel();
        btnSalvar = new Button();
        lblTituloForm = new Label();
        pnlTopo = new Panel();
        button1 = new Button();
        label1 = new Label();
        label4 = new Label();
        txtDescricao = new MiteZa.SisTextBox();
        btnCor = new Button();
        btnCorLetra = new Button();
        lblCor = new Label();
        panel3.SuspendLayout();
        pnlTopo.SuspendLayout();
        SuspendLayout();
        // 
        // lblQtdRegistros
        // 
        lblQtdRegistros.AutoSize = true;
        lblQtdRegistros.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
        lblQtdRegistros.ForeColor = Color.DimGray;
        lblQtdRegistros.Location = new Point(9, 3);
        lblQtdRegistros.Name = "lblQtdRegistros";
        lblQtdRegistros.Size = new Size(0, 19);
        lblQtdRegistros.TabIndex = 11;
        // 
        // btnFechar
        // 
        btnFechar.AutoSize = true;
        btnFechar.BackColor = Color.Firebrick;
        btnFechar.Cursor = Cursors.Hand;
        btnFechar.FlatStyle = FlatStyle.Flat;
        btnFechar.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point, 0);
        btnFechar.ForeColor = Color.Gainsboro;
        btnFechar.Location = new Point(266, 10);
        btnFechar.Name = "btnFechar";
        btnFechar.Size = new Size(120, 35);
        btnFechar.TabIndex = 1;
        btnFechar.Text = "Fechar";
        btnFechar.UseVisualStyleBackColor = false;
        btnFechar.Click += BtnFechar_Click;
        // 
        // panel3
        // 
        panel3.BackColor = Color.Gainsboro;
        panel3.Controls.Add(lblQtdRegistros);
        panel3.Controls.Add(btnFechar);
        panel3.Controls.Add(btnSalvar);
        panel3.Dock = DockStyle.Bottom;
        panel3.Location = new Point(0, 241);
        panel3.Margin = new Padding(4);
        panel3.Name = "panel3";
        panel3.Size = new Size(426, 57);
        panel3.TabIndex = 3;
        // 
        // btnSalvar
        // 
        btnSalvar.AutoSize = true;
        btnSalvar.BackColor = Color.FromArgb(37, 46, 59);
        btnSalvar.Cursor = Cursors.Hand;
        btnSalvar.FlatStyle = FlatStyle.Flat;
        btnSalvar.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point, 0);
        btnSalvar.ForeColor = Color.Gainsboro;
        btnSalvar.Location = new Point(140, 10);
        btnSalvar.Name = "btnSalvar";
        btnSalvar.Size = new Size(120, 35);
        btnSalvar.TabIndex = 0;
        btnSalvar.Text = "Salvar";
        btnSalvar.UseVisualStyleBackColor = false;
        btnSalvar.Click += BtnSalvar_Click;
        // 
        // lblTituloForm
        // 
        lblTituloForm.BackColor = Color.FromArgb(37, 46, 59);
        lblTituloForm.Dock = DockStyle.Fill;
        lblTituloForm.Font = new Font("Segoe UI", 15F, FontStyle.Bold, GraphicsUnit.Point, 0);
        lblTituloForm.ForeColor = SystemColors.Window;
        lblTituloForm.Location = new Point(0, 0);
        lblTituloForm.Name = "lblTituloForm";
        lblTituloForm.Size = new Size(424, 38);
        lblTituloForm.TabIndex = 0;
        lblTituloForm.Text = " Cadastro de Etiqueta";
        lblTituloForm.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // pnlTopo
        // 
        pnlTopo.BackColor = Color.DarkGray;
        pnlTopo.BorderStyle = BorderStyle.FixedSingle;
        pnlTopo.Controls.Add(button1);
        pnlTopo.Controls.Add(lblTituloForm);
        pnlTopo.Dock = DockStyle.Top;
        pnlTopo.Location = new Point(0, 0);
        pnlTopo.Name = "pnlTopo";
        pnlTopo.Size = new Size(426, 40);
        pnlTopo.TabIndex = 139;
        // 
        // button1
        // 
        button1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        button1.BackColor = Color.FromArgb(37, 46, 59);
        button1.Cursor = Cursors.Hand;
        button1.FlatAppearance.BorderSize = 0;
        button1.FlatAppearance.MouseDownBackColor = Color.FromArgb(64, 64, 64);
        button1.FlatAppearance.MouseOverBackColor = Color.Red;
        button1.FlatStyle = FlatStyle.Flat;
        button1.Image = (Image)componentResourceManager.GetObject("button1.Image");
        button1.Location = new Point(381, 2);
        button1.Name = "button1";
        button1.Size = new Size(40, 34);
        button1.TabIndex = 1;
        button1.UseVisualStyleBackColor = false;
        button1.Click += BtnFechar_Click;
        // 
        // label1
        // 
        label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label1.AutoSize = true;
        label1.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
        label1.ForeColor = Color.DimGray;
        label1.Location = new Point(13, 119);
        label1.Name = "label1";
        label1.Size = new Size(37, 20);
        label1.TabIndex = 152;
        label1.Text = "Cor ";
        // 
        // label4
        // 
        label4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        label4.AutoSize = true;
        label4.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
        label4.ForeColor = Color.DimGray;
        label4.Location = new Point(13, 55);
        label4.Name = "label4";
        label4.Size = new Size(87, 20);
        label4.TabIndex = 151;
        label4.Text = "Descrição *";
        // 
        // txtDescricao
        // 
        txtDescricao.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        txtDescricao.BackColor = SystemColors.Window;
        txtDescricao.BorderStyle = BorderStyle.FixedSingle;
        txtDescricao.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
        txtDescricao.ForeColor = Color.FromArgb(37, 46, 59);
        txtDescricao.Location = new Point(13, 78);
        txtDescricao.MaxLength = 100;
        txtDescricao.Name = "txtDescricao";
        txtDescricao.Size = new Size(373, 27);
        txtDescricao.TabIndex = 0;
        txtDescricao.TrocaBackColorRecebendoFoco = false;
        txtDescricao.Leave += TxtDescricao_Leave;
        // 
        // btnCor
        // 
        btnCor.Anchor = AnchorStyles.Right;
        btnCor.BackColor = Color.FromArgb(37, 46, 59);
        btnCor.Cursor = Cursors.Hand;
        btnCor.FlatStyle = FlatStyle.Flat;
        btnCor.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
        btnCor.ForeColor = SystemColors.Window;
        btnCor.Location = new Point(162, 142);
        btnCor.Name = "btnCor";
        btnCor.Size = new Size(80, 27);
        btnCor.TabIndex = 1;
        btnCor.Text = "Cor Fundo";
        btnCor.UseVisualStyleBackColor = false;
        btnCor.Click += BtnCor_Click;
        // 
        // btnCorLetra
        // 
        btnCorLetra.Anchor = AnchorStyles.Right;
        btnCorLetra.BackColor = Color.FromArgb(37, 46, 59);
        btnCorLetra.Cursor = Cursors.Hand;
        btnCorLetra.FlatStyle = FlatStyle.Flat;
        btnCorLetra.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
        btnCorLetra.ForeColor = SystemColors.Window;
        btnCorLetra.Location = new Point(162, 178);
        btnCorLetra.Name = "btnCorLetra";
        btnCorLetra.Size = new Size(80, 27);
        btnCorLetra.TabIndex = 2;
        btnCorLetra.Text = "Cor Letra";
        btnCorLetra.UseVisualStyleBackColor = false;
        btnCorLetra.Click += BtnCorLetra_Click;
        // 
        // lblCor
        // 
        lblCor.BorderStyle = BorderStyle.FixedSingle;
        lblCor.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
        lblCor.Location = new Point(15, 139);
        lblCor.Name = "lblCor";
        lblCor.Size = new Size(141, 66);
        lblCor.TabIndex = 156;
        lblCor.Text = "Cor Letra";
        lblCor.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // FrmEtiquetaDfeCadastro
        // 
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = SystemColors.Window;
        ClientSize = new Size(426, 298);
        ControlBox = false;
        Controls.Add(lblCor);
        Controls.Add(btnCorLetra);
        Controls.Add(btnCor);
        Controls.Add(label1);
        Controls.Add(label4);
        Controls.Add(txtDescricao);
        Controls.Add(panel3);
        Controls.Add(pnlTopo);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        MinimizeBox = false;
        Name = "FrmEtiquetaDfeCadastro";
        StartPosition = FormStartPosition.CenterParent;
        panel3.ResumeLayout(false);
        panel3.PerformLayout();
        pnlTopo.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }
}
