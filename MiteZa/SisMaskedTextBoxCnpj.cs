/*
 * A MaskedTextBox that fixes its CNPJ mask, its blank prompt and a digits-only Text when its
 * handle is created. While it has focus it can also tint itself Azure.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MiteZa
{
    /// <summary>
    /// Mascara fixa no evento OnCreateControl = "00,000,000/0000-99";
    /// </summary>
    public class SisMaskedTextBoxCnpj : MaskedTextBox
    {
        private Color _cor;
        public bool TrocaBackColorRecebendoFoco { get; set; }

        /// <summary>
        /// Mascara fixa no evento OnCreateControl = "00,000,000/0000-99";
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // In the mask, the commas and the slash are culture placeholders for the group and
            // date separators; the last two digits are optional.
            Mask = "00,000,000/0000-99";
            PromptChar = ' ';
            // With this format, Text returns only the typed digits, up to fourteen, without any
            // separators or the dash.
            TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;  // Texto sem caracteres de edição 
        }

        protected override void OnGotFocus(System.EventArgs e)
        {
            base.OnGotFocus(e);

            if (TrocaBackColorRecebendoFoco)
            {
                _cor = this.BackColor;
                this.BackColor = Color.Azure;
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
