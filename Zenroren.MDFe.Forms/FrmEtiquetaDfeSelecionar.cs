/*
 * Lists every stored tag by its Descricao, using the repository resolved from the Unity container.
 * A button click or a double click stores the highlighted tag in etiquetaDfe and closes the form,
 * and the caller reads that field.
 */
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Unity;

namespace Zenroren.MDFe.Forms
{
    /// <summary>
    /// Picks one of the stored tags; etiquetaDfe stays null when the form is closed without a
    /// choice.
    /// </summary>
    public class FrmEtiquetaDfeSelecionar : Form
    {
        private readonly IEtiquetaDfeRepository _etiquetaDfeRepository;
        public EtiquetaDfe etiquetaDfe;

        private Label lblTituloForm;
        private ListBox lstEtiquetas;
        private Button btnSelecionar;

        public FrmEtiquetaDfeSelecionar()
        {
            _etiquetaDfeRepository = StartUnity.container.Resolve<IEtiquetaDfeRepository>();
            InitializeComponent();
            lstEtiquetas.DisplayMember = "Descricao";
            lstEtiquetas.DataSource = _etiquetaDfeRepository.ObterTodos().Result.ToList();
        }

        private void BtnSelecionar_Click(object sender, EventArgs e)
        {
            // If the list is empty, SelectedItem is null, so etiquetaDfe stays null just as when
            // the form is closed without a choice.
            etiquetaDfe = (EtiquetaDfe)lstEtiquetas.SelectedItem;
            Close();
        }

        private void InitializeComponent()
        {
            lblTituloForm = new Label();
            lstEtiquetas = new ListBox();
            btnSelecionar = new Button();
            SuspendLayout();
            // 
            // lblTituloForm
            // 
            lblTituloForm.BackColor = Color.FromArgb(37, 46, 59);
            lblTituloForm.Dock = DockStyle.Top;
            lblTituloForm.Font = new Font("Segoe UI", 14F, FontStyle.Bold);
            lblTituloForm.ForeColor = SystemColors.Window;
            lblTituloForm.Name = "lblTituloForm";
            lblTituloForm.Size = new Size(400, 40);
            lblTituloForm.TabIndex = 0;
            lblTituloForm.Text = " Etiquetas";
            lblTituloForm.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lstEtiquetas
            // 
            lstEtiquetas.Dock = DockStyle.Fill;
            lstEtiquetas.Font = new Font("Segoe UI", 11F);
            lstEtiquetas.Name = "lstEtiquetas";
            lstEtiquetas.TabIndex = 1;
            lstEtiquetas.DoubleClick += BtnSelecionar_Click;
            // 
            // btnSelecionar
            // 
            btnSelecionar.BackColor = Color.FromArgb(37, 46, 59);
            btnSelecionar.Dock = DockStyle.Bottom;
            btnSelecionar.FlatStyle = FlatStyle.Flat;
            btnSelecionar.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
            btnSelecionar.ForeColor = Color.Gainsboro;
            btnSelecionar.Name = "btnSelecionar";
            btnSelecionar.Size = new Size(400, 40);
            btnSelecionar.TabIndex = 2;
            btnSelecionar.Text = "Selecionar";
            btnSelecionar.UseVisualStyleBackColor = false;
            btnSelecionar.Click += BtnSelecionar_Click;
            // 
            // FrmEtiquetaDfeSelecionar
            // 
            ClientSize = new Size(400, 350);
            Controls.Add(lstEtiquetas);
            Controls.Add(btnSelecionar);
            Controls.Add(lblTituloForm);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Name = "FrmEtiquetaDfeSelecionar";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Selecionar Etiqueta";
            ResumeLayout(false);
        }
    }
}
