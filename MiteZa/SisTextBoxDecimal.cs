using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiteZa
{
    /// <summary>
    /// Apenas numeros decimais no setado na propriedade CasasDecimais
    /// </summary>
    public class SisTextBoxDecimal : TextBox
    {
        private decimal valor = 0;
        private Color _cor;

        public bool TrocaBackColorRecebendoFoco { get; set; }
        public short CasasDecimais { get; set; }
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Right-to-left keeps numbers right-aligned as digits are typed.
            RightToLeft = RightToLeft.Yes;
        }

        protected override void OnGotFocus(System.EventArgs e)
        {
            base.OnGotFocus(e);

            if (TrocaBackColorRecebendoFoco)
            {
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


            // An empty box, or text that does not parse (such as two commas), means zero and skips
            // formatting.
            if (string.IsNullOrEmpty(this.Text) || !decimal.TryParse(this.Text, out valor))
            {
                valor = 0;
                return;
            }

            // Reformats with CasasDecimais decimals in the current culture; e.g. with 2, "1234,5"
            // becomes "1.234,50" under a comma-decimal culture.
            this.Text = string.Format("{0:N" + CasasDecimais + "}", valor);
        }

        protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            // Control keys for copy, cut, paste and backspace, and the comma, pass through
            // unfiltered; all other non-digits are swallowed.
            if (e.KeyChar == '\u0003') { return; }  //Ctrl+C
            if (e.KeyChar == (int)System.ConsoleKey.Backspace) { return; } //Backspace
            if (e.KeyChar == '\u0016') { return; }  //Ctrl+V
            if (e.KeyChar == '\u0018') { return; }  //Ctrl+X
            if (e.KeyChar == ',') { return; }
            if (!Char.IsDigit(e.KeyChar) && (e.KeyChar != (int)System.ConsoleKey.Backspace)) //Backspace
            {
                e.Handled = true;
            }
        }

        public decimal Value
        {
            get
            {
                // Text that does not parse, an empty box included, reads as zero.
                decimal.TryParse(this.Text, out valor);
                return valor;
            }
            set
            {
                valor = value;

                // Zero and negative values show as an empty box, which the getter reads back as
                // zero.
                Text = value > 0 ? valor.ToString() : "";
            }
        }
    }
}
