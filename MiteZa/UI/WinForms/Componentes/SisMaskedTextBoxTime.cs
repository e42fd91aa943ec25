/*
 * A MaskedTextBox for hours and minutes that keeps a TimeSpan in step with its text. The Value
 * setter writes the text, and leaving the control parses the text back into _value, falling back
 * to Zero. While it has focus it can tint itself Azure.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiteZa.UI.WinForms.Componentes
{
    /// <summary>
    /// Mascara fixa no evento OnCreateControl = "00:00";
    /// </summary>
    public class SisMaskedTextBoxTime : MaskedTextBox
    {
        private TimeSpan _value;
        private Color _cor;
        /// <summary>
        /// Returns _value, which changes only in this setter and in OnLeave, so typed text is not
        /// reflected until focus leaves.
        /// </summary>
        public TimeSpan Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                // Zero clears the box, so leaving it does not parse the old time back.
                if (_value != TimeSpan.Zero)
                {
                    Text = _value.ToString();
                }
                else
                {
                    Text = "";
                }
            }
        }

        public bool TrocaBackColorRecebendoFoco { get; set; }
        /// <summary>
        /// Mascara fixa no evento OnCreateControl = "00:00";
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            Mask = "00:00";
            PromptChar = ' ';
            // The separator stays in Text, so a fully typed entry such as 08:15 is five characters
            // long.
            TextMaskFormat = MaskFormat.IncludeLiterals;  // Texto sem caracteres de edição 
        }
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            try
            {
                // Five characters means both digit pairs are filled. For example, 08:15 parses to
                // 8 hours 15 minutes, while 25:00 makes Parse throw and the catch stores Zero.
                if (this.Text.Trim().Length == 5)
                {
                    _value = TimeSpan.Parse(this.Text);
                }
                else if (this.Text.Trim().Length <= 5)
                {
                    _value = TimeSpan.Zero;
                }

            }
            catch (Exception)
            {
                _value = TimeSpan.Zero;
            }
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
        }
    }
}
