using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiteZa
{
    /// <summary>
    /// Apenas numeros Int64 não pode ter casas decimais apenas inteiros
    /// </summary>
    public class SisTextBoxNumeric64 : TextBox
    {
        private Int64 _valor;
        private Color _cor;

        public bool TrocaBackColorRecebendoFoco { get; set; }

        protected override void OnGotFocus(System.EventArgs e)
        {
            base.OnGotFocus(e);

            if (TrocaBackColorRecebendoFoco)
            {
                // Saved on every focus gain so the lost-focus handler can restore the colour the
                // control had before it was highlighted.
                _cor = this.BackColor;
                this.BackColor = System.Drawing.Color.Azure;
            }
        }

        protected override void OnLostFocus(System.EventArgs e)
        {
            base.OnLostFocus(e);

            if (TrocaBackColorRecebendoFoco)
            {
                this.BackColor = _cor;
            }

            // Empty text resets the cached value to zero.
            if (string.IsNullOrEmpty(this.Text))
            {
                _valor = 0;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // Only digits and backspace get through; pasted text is not filtered, so the getter
            // reads text that does not parse, or is too long for the type, as zero.
            if (!Char.IsDigit(e.KeyChar) && (e.KeyChar != (int)System.ConsoleKey.Backspace))
            {
                e.Handled = true;
            }
        }

        public Int64 Value
        {
            get
            {
                Int64.TryParse(this.Text, out _valor);
                return _valor;
            }
            set
            {
                _valor = value;

                // Zero and negative values show as an empty box, which the getter reads back as
                // zero.
                Text = value > 0 ? _valor.ToString() : "";
            }
        }
    }
}
