/*
 * Shows an XML text in a read-only, scrollable monospace box under a title built from the key; Esc
 * closes the window.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Zenroren.MDFe.Forms
{
    /// <summary>
    /// Shows a document's stored XML, read only.
    /// </summary>
    public class FrmVisualizarXml : Form
    {
        private Label lblTituloForm;
        private TextBox txtXml;

        public FrmVisualizarXml(string xml, string chave)
        {
            InitializeComponent();
            lblTituloForm.Text = " XML " + chave;
            txtXml.Text = xml;
        }

        private void InitializeComponent()
        {
            lblTituloForm = new Label();
            txtXml = new TextBox();
            SuspendLayout();
            // 
            // lblTituloForm
            // 
            lblTituloForm.BackColor = Color.FromArgb(37, 46, 59);
            lblTituloForm.Dock = DockStyle.Top;
            lblTituloForm.Font = new Font("Segoe UI", 14F, FontStyle.Bold);
            lblTituloForm.ForeColor = SystemColors.Window;
            lblTituloForm.Name = "lblTituloForm";
            lblTituloForm.Size = new Size(800, 40);
            lblTituloForm.TabIndex = 0;
            lblTituloForm.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtXml
            // 
            txtXml.Dock = DockStyle.Fill;
            txtXml.Font = new Font("Consolas", 10F);
            txtXml.Multiline = true;
            txtXml.Name = "txtXml";
            txtXml.ReadOnly = true;
            txtXml.ScrollBars = ScrollBars.Both;
            txtXml.TabIndex = 1;
            // 
            // FrmVisualizarXml
            // 
            ClientSize = new Size(800, 600);
            Controls.Add(txtXml);
            Controls.Add(lblTituloForm);
            Name = "FrmVisualizarXml";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Visualizar XML";
            // Esc closes it, also where no window manager draws a close box.
            KeyPreview = true;
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
