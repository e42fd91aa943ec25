/*
 * Dialog for one watched folder. The constructor loads the row with the given id into the form's
 * own ContextApp and shows its path. The browse button fills the path from a folder picker. Saving
 * adds a new ArquivoLocal or updates the loaded one, then closes; the context is disposed with the
 * form.
 */
using Eldevex.Gerenciador.Datas;
using Eldevex.Gerenciador.Models;

namespace Eldevex.Gerenciador;

/// <summary>
/// Adds a watched folder (id 0) or edits the one with the given id, and saves it.
/// </summary>
public class FrmLocal : Form
{
    ContextApp _cx;
    ArquivoLocal local;

    private Label label1;
    private TextBox txtLocal;
    private Button btnProcurar;
    private Button btnSalvar;

    public FrmLocal(int id)
    {
        InitializeComponent();
        _cx = new ContextApp();
        // An id with no row, such as 0, leaves local null, which sends BtnSalvar_Click down the
        // add path instead of editing.
        local = _cx.ArquivosLocais.FirstOrDefault(x => x.Id == id);
        txtLocal.Text = local?.Local;
    }

    private void BtnProcurar_Click(object sender, EventArgs e)
    {
        using (var folderBrowserDialog = new FolderBrowserDialog())
        {
            folderBrowserDialog.SelectedPath = txtLocal.Text;
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                txtLocal.Text = folderBrowserDialog.SelectedPath;
        }
    }

    private void BtnSalvar_Click(object sender, EventArgs e)
    {
        if (local == null)
            _cx.ArquivosLocais.Add(new ArquivoLocal(txtLocal.Text));
        else
            local.Alterar(txtLocal.Text);

        _cx.SaveChanges();
        Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
            _cx?.Dispose();

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        label1 = new Label();
        txtLocal = new TextBox();
        btnProcurar = new Button();
        btnSalvar = new Button();
        SuspendLayout();
        // 
        // label1
        // 
        label1.AutoSize = true;
        label1.Location = new Point(12, 15);
        label1.Name = "label1";
        label1.Size = new Size(126, 15);
        label1.TabIndex = 0;
        label1.Text = "Local de verificação";
        // 
        // txtLocal
        // 
        txtLocal.Location = new Point(12, 35);
        txtLocal.Name = "txtLocal";
        txtLocal.Size = new Size(420, 23);
        txtLocal.TabIndex = 1;
        // 
        // btnProcurar
        // 
        btnProcurar.Location = new Point(438, 34);
        btnProcurar.Name = "btnProcurar";
        btnProcurar.Size = new Size(40, 25);
        btnProcurar.TabIndex = 2;
        btnProcurar.Text = "...";
        btnProcurar.Click += BtnProcurar_Click;
        // 
        // btnSalvar
        // 
        btnSalvar.BackColor = Color.DarkGreen;
        btnSalvar.FlatStyle = FlatStyle.Flat;
        btnSalvar.Font = new Font("Segoe UI", 10F, FontStyle.Bold, GraphicsUnit.Point);
        btnSalvar.ForeColor = Color.Gainsboro;
        btnSalvar.Location = new Point(375, 70);
        btnSalvar.Name = "btnSalvar";
        btnSalvar.Size = new Size(103, 31);
        btnSalvar.TabIndex = 3;
        btnSalvar.Text = "SALVAR";
        btnSalvar.UseVisualStyleBackColor = false;
        btnSalvar.Click += BtnSalvar_Click;
        // 
        // FrmLocal
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(490, 113);
        Controls.Add(label1);
        Controls.Add(txtLocal);
        Controls.Add(btnProcurar);
        Controls.Add(btnSalvar);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "FrmLocal";
        StartPosition = FormStartPosition.CenterParent;
        Text = "Local de verificação";
        ResumeLayout(false);
        PerformLayout();
    }
}
