/*
 * Shows each notification's message as one line of a list, under a red title and above a button
 * that only closes the window.
 */
using Flunt.Notifications;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Zenroren.MDFe.Forms
{
    /// <summary>
    /// Lists the validation notifications that stopped a save.
    /// </summary>
    public class FrmVisualizadorNotificacoesErros : Form
    {
        private Label lblTituloForm;
        private ListBox lstNotificacoes;
        private Button btnFechar;

        public FrmVisualizadorNotificacoesErros(IEnumerable<Notification> notifications)
        {
            // This must run before the loop, because lstNotificacoes is null until
            // InitializeComponent creates it.
            InitializeComponent();
            foreach (var notification in notifications)
                lstNotificacoes.Items.Add(notification.Message);
        }

        private void BtnFechar_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            lblTituloForm = new Label();
            lstNotificacoes = new ListBox();
            btnFechar = new Button();
            SuspendLayout();
            // 
            // lblTituloForm
            // 
            lblTituloForm.BackColor = Color.Firebrick;
            lblTituloForm.Dock = DockStyle.Top;
            lblTituloForm.Font = new Font("Segoe UI", 14F, FontStyle.Bold);
            lblTituloForm.ForeColor = SystemColors.Window;
            lblTituloForm.Name = "lblTituloForm";
            lblTituloForm.Size = new Size(600, 40);
            lblTituloForm.TabIndex = 0;
            lblTituloForm.Text = " Verifique os dados informados";
            lblTituloForm.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lstNotificacoes
            // 
            lstNotificacoes.Dock = DockStyle.Fill;
            lstNotificacoes.Font = new Font("Segoe UI", 11F);
            lstNotificacoes.Name = "lstNotificacoes";
            lstNotificacoes.TabIndex = 1;
            // 
            // btnFechar
            // 
            btnFechar.BackColor = Color.FromArgb(37, 46, 59);
            btnFechar.Dock = DockStyle.Bottom;
            btnFechar.FlatStyle = FlatStyle.Flat;
            btnFechar.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
            btnFechar.ForeColor = Color.Gainsboro;
            btnFechar.Name = "btnFechar";
            btnFechar.Size = new Size(600, 40);
            btnFechar.TabIndex = 2;
            btnFechar.Text = "Fechar";
            btnFechar.UseVisualStyleBackColor = false;
            btnFechar.Click += BtnFechar_Click;
            // 
            // FrmVisualizadorNotificacoesErros
            // 
            ClientSize = new Size(600, 350);
            Controls.Add(lstNotificacoes);
            Controls.Add(btnFechar);
            Controls.Add(lblTituloForm);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Name = "FrmVisualizadorNotificacoesErros";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Notificações";
            ResumeLayout(false);
        }
    }
}
