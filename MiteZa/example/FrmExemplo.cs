/*
 * Demo window that places twenty MiteZa controls, each with a label, in two columns. The
 * constructor builds each control with sample values and passes it to Adicionar. Adicionar lays
 * out the label and the control from the running _x and _y, and queues any sample text in _textos.
 * Only when the form is shown does OnShown write that queued text into the controls. Both the
 * layout position and the queued text live in fields, so the order of the Adicionar calls is the
 * on-screen order.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MiteZa.UI.WinForms.Componentes;

namespace MiteZa.Example
{
    /// <summary>
    /// Um formulário com cada controle da MiteZa, um rótulo para cada.
    /// </summary>
    public class FrmExemplo : Form
    {
        /// <summary>
        /// Sample text for the masked boxes, keyed by control; Dictionary.Add throws if the same
        /// control is passed twice with text.
        /// </summary>
        private readonly Dictionary<Control, string> _textos = new Dictionary<Control, string>();
        /// <summary>
        /// _linha counts the controls placed so far; _x and _y are the top-left corner of the next
        /// row, starting 10 pixels from the form's edge.
        /// </summary>
        private int _linha, _x = 10, _y = 10;

        public FrmExemplo()
        {
            Text = "MiteZa - Exemplo";
            // Sized for the right column: 460 + 190 + 220 puts the right edge of its controls at
            // 870, inside the 900-pixel width.
            ClientSize = new Size(900, 410);
            StartPosition = FormStartPosition.CenterScreen;

            Adicionar("SisTextBox", new SisTextBox { Text = "Texto livre", TrocaBackColorRecebendoFoco = true });
            var combo = new SisComboBox { TrocaBackColorRecebendoFoco = true };
            combo.Items.AddRange(new object[] { "SP", "RJ", "MG" });
            combo.SelectedIndex = 0;
            Adicionar("SisComboBox", combo);
            Adicionar("SisTextBoxNumeric", new SisTextBoxNumeric { Value = 123, TrocaBackColorRecebendoFoco = true });
            Adicionar("SisTextBoxNumeric64", new SisTextBoxNumeric64 { Value = 9876543210, TrocaBackColorRecebendoFoco = true });
            Adicionar("SisTextBoxDecimal", new SisTextBoxDecimal { CasasDecimais = 2, Value = 1234.5m, TrocaBackColorRecebendoFoco = true });
            // The masked boxes get their sample text as the third argument rather than in the
            // initializer, so it goes through _textos and is only applied in OnShown.
            Adicionar("SisMaskedTextBoxCnpj", new SisMaskedTextBoxCnpj { TrocaBackColorRecebendoFoco = true }, "11222333000181");
            Adicionar("SisMaskedTextBoxCpf", new SisMaskedTextBoxCpf { TrocaBackColorRecebendoFoco = true }, "12345678909");
            Adicionar("SisMaskedTextBoxCep", new SisMaskedTextBoxCep { TrocaBackColorRecebendoFoco = true }, "01310100");
            Adicionar("SisMaskedTextBoxTelefone", new SisMaskedTextBoxTelefone { TrocaBackColorRecebendoFoco = true }, "1133334444");
            Adicionar("SisMaskedTextBoxCelular", new SisMaskedTextBoxCelular { TrocaBackColorRecebendoFoco = true }, "11999998888");
            Adicionar("SisMaskedTextBoxTime", new SisMaskedTextBoxTime { TrocaBackColorRecebendoFoco = true }, "0830");
            // This box gets its mask here but no sample text, so it starts empty.
            Adicionar("SisMaskedTextBox", new SisMaskedTextBox { Mask = "00/00/0000", TrocaBackColorRecebendoFoco = true });
            Adicionar("SisDateTimePicker", new SisDateTimePicker());
            Adicionar("SisNumericUpDown", new SisNumericUpDown { Value = 10, TrocaBackColorRecebendoFoco = true });
            var dominio = new SisDomainUpDown { TrocaBackColorRecebendoFoco = true };
            dominio.Items.AddRange(new object[] { "Entrada", "Saída" });
            dominio.SelectedIndex = 0;
            Adicionar("SisDomainUpDown", dominio);
            Adicionar("SisProgressBar", new SisProgressBar { Value = 60 });
            Adicionar("SisCheckBox", new SisCheckBox { Text = "Ativo", Checked = true, TrocaBackColorRecebendoFoco = true });
            Adicionar("SisRadioButton", new SisRadioButton { Text = "Produção", Checked = true, TrocaBackColorRecebendoFoco = true });
            var lista = new SisListBox { Height = 60, TrocaBackColorRecebendoFoco = true };
            lista.Items.AddRange(new object[] { "NF-e", "CT-e", "MDF-e" });
            Adicionar("SisListBox", lista);
            var marcados = new SisCheckedListBox { Height = 60, TrocaBackColorRecebendoFoco = true };
            marcados.Items.AddRange(new object[] { "Autorizada", "Cancelada", "Denegada" });
            marcados.SetItemChecked(0, true);
            Adicionar("SisCheckedListBox", marcados);
        }

        // As máscaras só são fixadas quando o controle é criado: o texto de exemplo entra depois.
        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            // Each queued control gets its sample text once the form is on screen.
            foreach (var par in _textos)
                par.Key.Text = par.Value;
        }

        // Duas colunas: rótulo à esquerda, controle à direita; a segunda começa no 11º controle.
        private void Adicionar(string rotulo, Control controle, string texto = null)
        {
            if (texto != null) _textos.Add(controle, texto);
            // _linha is compared before it is incremented, so the switch happens only once, when
            // ten controls have already been placed; the eleventh starts the right column at y 10,
            // and later ones keep growing that column's _y.
            if (_linha++ == 10) { _x = 460; _y = 10; }
            // The label sits 3 pixels lower than its control so its text lines up with the
            // control's text.
            Controls.Add(new Label { Text = rotulo, Location = new Point(_x, _y + 3), AutoSize = true });
            controle.Location = new Point(_x + 190, _y);
            controle.Width = 220;
            // Rows advance by the control's own height plus 10, so the 60-pixel-tall list boxes
            // take more room than a single-line box.
            _y += controle.Height + 10;
            Controls.Add(controle);
        }
    }
}
