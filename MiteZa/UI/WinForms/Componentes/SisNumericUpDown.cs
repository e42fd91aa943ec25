/*
 * Paints the NumericUpDown Azure while it has focus if TrocaBackColorRecebendoFoco is on, and
 * restores the background it had before when focus leaves.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MiteZa.UI.WinForms.Componentes
{
    /// <summary>
    /// NumericUpDown Padrão
    /// </summary>
    public class SisNumericUpDown : NumericUpDown
    {
        private Color _cor;

        public bool TrocaBackColorRecebendoFoco { get; set; }

        protected override void OnGotFocus(System.EventArgs e)
        {
            base.OnGotFocus(e);

            if (TrocaBackColorRecebendoFoco)
            {
                // Saved before tinting so that OnLostFocus can restore it; the base handler has
                // already run at this point.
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
        }
    }
}
