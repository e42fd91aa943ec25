/*
 * Checks the Sis controls' keyboard filtering, the conversion between Text and Value, the
 * formatting when the focus leaves, and the focus colour. Key presses and other protected events
 * are raised by calling the controls' On methods through reflection and reading Handled, so no
 * window is needed for them. Anything that depends on Enter and Leave runs on a shown form. There,
 * Preencher focuses a control, sets its text and moves the focus to the form's first plain
 * TextBox, pumping messages after each step. The culture is switched to pt-BR for each test
 * instance and restored in Dispose.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MiteZa;
using MiteZa.UI.WinForms.Componentes;
using Xunit;

namespace Zenroren.Tests
{
    // The controls are made for pt-BR (comma decimals, dd/MM/yyyy dates): each test runs in it.
    public class MiteZaTests : IDisposable
    {
        /// <summary>
        /// Captured before the constructor changes it, so Dispose restores it even when a test
        /// switched the culture again.
        /// </summary>
        private readonly CultureInfo _cultura = Thread.CurrentThread.CurrentCulture;

        public MiteZaTests() => Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");

        public void Dispose() => Thread.CurrentThread.CurrentCulture = _cultura;

        // Raises a control's protected event method, as the window procedure does.
        private static void Disparar(Control controle, string metodo, EventArgs e) =>
            controle.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null)
                .Invoke(controle, new object[] { e });

        private static bool Recusa(Control controle, char tecla)
        {
            // A fresh args object for each key, so Handled reflects only this key; true means the
            // control refused it.
            var e = new KeyPressEventArgs(tecla);
            Disparar(controle, "OnKeyPress", e);
            return e.Handled;
        }

        // Shows the controls on a form whose first control is a plain box that takes the focus away.
        private static Form Formulario(params Control[] controles)
        {
            var form = new Form();
            // This box is Controls[0], the place Preencher and CoresAoFocar move the focus to.
            form.Controls.Add(new TextBox());
            form.Controls.AddRange(controles);
            // Shown and pumped, so the handles exist and Focus can take effect.
            form.Show();
            Application.DoEvents();
            return form;
        }

        // Focuses the control, types the text into it, then moves the focus away.
        private static void Preencher(Control controle, string texto)
        {
            controle.Focus();
            // Each DoEvents lets the Enter or Leave handlers run before the next step.
            Application.DoEvents();
            controle.Text = texto;
            // Moving the focus to the parent's Controls[0] raises this control's Leave.
            controle.Parent.Controls[0].Focus();
            Application.DoEvents();
        }

        [Fact]
        public void NumericBoxes_LetOnlyDigitsAndBackspaceThrough()
        {
            // Both numeric boxes follow the same key rules.
            foreach (Control caixa in new Control[] { new SisTextBoxNumeric(), new SisTextBoxNumeric64() })
            {
                Assert.False(Recusa(caixa, '7'));
                Assert.False(Recusa(caixa, '\b'));
                // Letters, comma and minus are refused, so neither decimals nor negatives can be
                // typed.
                Assert.True(Recusa(caixa, 'a'));
                Assert.True(Recusa(caixa, ','));
                Assert.True(Recusa(caixa, '-'));
            }
        }

        [Fact]
        public void DecimalBox_LetsDigitsCommaBackspaceAndClipboardKeysThrough()
        {
            var caixa = new SisTextBoxDecimal();
            foreach (var tecla in new[] { '5', ',', '\b', '\u0003', '\u0016', '\u0018' })
                Assert.False(Recusa(caixa, tecla));
            // Only the comma separates decimals; a dot is refused.
            Assert.True(Recusa(caixa, '.'));
            Assert.True(Recusa(caixa, 'x'));
        }

        [Fact]
        public void NumericBoxes_ShowZeroAndNegativeAsEmpty_ReadEmptyAsZero()
        {
            // A negative value shows nothing and reads back as 0, the same as zero does.
            var inteiro = new SisTextBoxNumeric { Value = -5 };
            Assert.Equal("", inteiro.Text);
            Assert.Equal(0, inteiro.Value);
            inteiro.Text = "42";
            Assert.Equal(42, inteiro.Value);

            var longo = new SisTextBoxNumeric64 { Value = 0 };
            Assert.Equal("", longo.Text);
            // 9876543210 is above int's maximum of 2147483647, so it needs the 64-bit box.
            longo.Text = "9876543210";
            Assert.Equal(9876543210L, longo.Value);

            var dec = new SisTextBoxDecimal { Value = -1.5m };
            Assert.Equal("", dec.Text);
            Assert.Equal(0m, dec.Value);
        }

        [Fact]
        public void Numeric64Box_ReadsPastedNonDigitsOrTooManyDigitsAsZero()
        {
            // Twelve with a letter fails to parse. Twenty digits exceed long's nineteen-digit
            // maximum of 9223372036854775807, so both values fall to 0.
            Assert.Equal(0L, new SisTextBoxNumeric64 { Text = "12a" }.Value);
            Assert.Equal(0L, new SisTextBoxNumeric64 { Text = "12345678901234567890" }.Value);
        }

        [Fact]
        public void DecimalBox_FormatsWithItsDecimalPlacesOnLeaving()
        {
            var duas = new SisTextBoxDecimal { CasasDecimais = 2 };
            var nenhuma = new SisTextBoxDecimal();
            using (Formulario(duas, nenhuma))
            {
                // With two places, 1234,5 becomes 1.234,50, because pt-BR groups thousands with a
                // dot.
                Preencher(duas, "1234,5");
                Assert.Equal("1.234,50", duas.Text);
                Assert.Equal(1234.5m, duas.Value);

                // With no places set, 7,6 rounds to 8.
                Preencher(nenhuma, "7,6");
                Assert.Equal("8", nenhuma.Text);
            }
        }

        [Fact]
        public void DecimalBox_LeavesAnEmptyBoxEmpty()
        {
            var caixa = new SisTextBoxDecimal { CasasDecimais = 2 };
            using (Formulario(caixa))
            {
                // An empty box is not turned into a formatted zero.
                Preencher(caixa, "");
                Assert.Equal("", caixa.Text);
                Assert.Equal(0m, caixa.Value);
            }
        }

        [Fact]
        public void DecimalBox_LeavesTwoCommasAsTypedWithoutAnError()
        {
            var caixa = new SisTextBoxDecimal { CasasDecimais = 2 };
            Exception erro = null;
            // Errors thrown in handlers while messages are pumped would go to ThreadException. The
            // handler is removed in finally, so it does not outlive the test.
            ThreadExceptionEventHandler guardar = (s, e) => erro = e.Exception;
            Application.ThreadException += guardar;
            using (Formulario(caixa))
            {
                try { Preencher(caixa, "1,,5"); }
                finally { Application.ThreadException -= guardar; }
                Assert.Null(erro);
                Assert.Equal("1,,5", caixa.Text);
            }
        }

        [Fact]
        public void DecimalBox_ReadsTwoCommasOrPastedLettersAsZero()
        {
            // Text is set directly, with no form; an unparsable text reads as 0.
            Assert.Equal(0m, new SisTextBoxDecimal { Text = "1,,5" }.Value);
            Assert.Equal(0m, new SisTextBoxDecimal { Text = "abc" }.Value);
        }

        [Fact]
        public void MaskedBoxes_KeepOnlyTheDigits()
        {
            var cnpj = new SisMaskedTextBoxCnpj();
            var cpf = new SisMaskedTextBoxCpf();
            var cep = new SisMaskedTextBoxCep { Mask = "0" };
            var telefone = new SisMaskedTextBoxTelefone();
            var celular = new SisMaskedTextBoxCelular();
            using (Formulario(cnpj, cpf, cep, telefone, celular))
            {
                // After leaving, Text keeps only the digits, without the mask's literals.
                Preencher(cnpj, "11222333000181");
                Assert.Equal("11222333000181", cnpj.Text);
                Preencher(cpf, "12345678909");
                Assert.Equal("12345678909", cpf.Text);
                Preencher(cep, "01310100");
                Assert.Equal("01310100", cep.Text);
                Preencher(telefone, "1133334444");
                Assert.Equal("1133334444", telefone.Text);
                Preencher(celular, "11999998888");
                Assert.Equal("11999998888", celular.Text);
            }
        }

        [Fact]
        public void TimeBox_ParsesACompleteTimeOnLeaving()
        {
            var hora = new SisMaskedTextBoxTime();
            using (Formulario(hora))
            {
                hora.Focus();
                hora.Text = "0830";
                // Before the focus leaves, the text is not parsed yet.
                Assert.Equal(TimeSpan.Zero, hora.Value);
                Preencher(hora, "0830");
                Assert.Equal(new TimeSpan(8, 30, 0), hora.Value);
            }
        }

        [Fact]
        public void TimeBox_ResetsToZeroOnAnIncompleteOrImpossibleTime()
        {
            var hora = new SisMaskedTextBoxTime();
            using (Formulario(hora))
            {
                // 08 is incomplete and 2599 has hour 25. Each one follows a valid 0830, so the
                // reset to zero is visible.
                foreach (var errada in new[] { "08", "2599" })
                {
                    Preencher(hora, "0830");
                    Preencher(hora, errada);
                    Assert.Equal(TimeSpan.Zero, hora.Value);
                }
            }
        }

        [Fact]
        public void TimeBox_SettingZeroClearsTheTime()
        {
            var hora = new SisMaskedTextBoxTime();
            using (var form = Formulario(hora))
            {
                Preencher(hora, "0830");
                // Set to zero, then focused in and out: leaving must not bring the old time back.
                hora.Value = TimeSpan.Zero;
                hora.Focus();
                Application.DoEvents();
                form.Controls[0].Focus();
                Application.DoEvents();
                Assert.Equal(TimeSpan.Zero, hora.Value);
            }
        }

        [Fact]
        public void DatePicker_IsBlankUntilADateIsChosen()
        {
            var data = new SisDateTimePicker();
            using (Formulario(data))
            {
                Assert.Equal(DateTimePickerFormat.Custom, data.Format);
                // A single-space custom format shows an empty box.
                Assert.Equal(" ", data.CustomFormat);

                data.Value = new DateTime(2024, 3, 15);
                // Setting a value switches to the short format, which under pt-BR shows
                // 15/03/2024.
                Assert.Equal(DateTimePickerFormat.Short, data.Format);
                Assert.Equal("15/03/2024", data.Text);
            }
        }

        [Fact]
        public void DatePicker_BackspaceBlanksItAgainButKeepsTheDate_AndClosingTheCalendarShowsIt()
        {
            var data = new SisDateTimePicker();
            using (Formulario(data))
            {
                data.Value = new DateTime(2024, 3, 15);

                // Delete leaves the date showing; only Back blanks it.
                Disparar(data, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                Assert.Equal(DateTimePickerFormat.Short, data.Format);

                Disparar(data, "OnKeyDown", new KeyEventArgs(Keys.Back));
                Assert.Equal(DateTimePickerFormat.Custom, data.Format);
                Assert.Equal(" ", data.CustomFormat);
                // Blanking only changes the display; Value still holds the date.
                Assert.Equal(new DateTime(2024, 3, 15), data.Value);

                // Choosing the date it holds again raises no ValueChanged: closing the calendar shows it.
                Disparar(data, "OnCloseUp", EventArgs.Empty);
                Assert.Equal(DateTimePickerFormat.Short, data.Format);
                Assert.Equal("15/03/2024", data.Text);
            }
        }

        [Fact]
        public void DatePicker_ShowsTheDateUnderAMonthFirstCulture()
        {
            // Set after the constructor; Dispose still restores the culture captured before either
            // change.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            var data = new SisDateTimePicker();
            using (Formulario(data))
            {
                data.Value = new DateTime(2024, 3, 15);
                Assert.Equal(new DateTime(2024, 3, 15), data.Value);
                // The short format follows the current culture, which puts the month first here.
                Assert.Equal("3/15/2024", data.Text);
            }
        }

        /// <summary>
        /// Eighteen controls, each with the focus-colour switch set as asked.
        /// </summary>
        private static Control[] ComCorDeFoco(bool troca) => new Control[]
        {
            new SisTextBox { TrocaBackColorRecebendoFoco = troca }, new SisComboBox { TrocaBackColorRecebendoFoco = troca },
            new SisTextBoxNumeric { TrocaBackColorRecebendoFoco = troca }, new SisTextBoxNumeric64 { TrocaBackColorRecebendoFoco = troca },
            new SisTextBoxDecimal { TrocaBackColorRecebendoFoco = troca }, new SisMaskedTextBox { TrocaBackColorRecebendoFoco = troca },
            new SisMaskedTextBoxCnpj { TrocaBackColorRecebendoFoco = troca }, new SisMaskedTextBoxCpf { TrocaBackColorRecebendoFoco = troca },
            new SisMaskedTextBoxCep { TrocaBackColorRecebendoFoco = troca }, new SisMaskedTextBoxTelefone { TrocaBackColorRecebendoFoco = troca },
            new SisMaskedTextBoxCelular { TrocaBackColorRecebendoFoco = troca }, new SisMaskedTextBoxTime { TrocaBackColorRecebendoFoco = troca },
            new SisNumericUpDown { TrocaBackColorRecebendoFoco = troca }, new SisDomainUpDown { TrocaBackColorRecebendoFoco = troca },
            new SisCheckBox { TrocaBackColorRecebendoFoco = troca }, new SisRadioButton { TrocaBackColorRecebendoFoco = troca },
            new SisListBox { TrocaBackColorRecebendoFoco = troca }, new SisCheckedListBox { TrocaBackColorRecebendoFoco = troca },
        };

        // Each control's colour while focused and after the focus has moved on.
        private static string[] CoresAoFocar(bool troca)
        {
            // Each control is focused and then left in turn on one form, and its colour is read in
            // between.
            var controles = ComCorDeFoco(troca);
            var cores = new string[controles.Length];
            using (var form = Formulario(controles))
            {
                for (int i = 0; i < controles.Length; i++)
                {
                    // LightYellow is set as the control's own colour, so its return after leaving
                    // can be told apart from the default colour.
                    controles[i].BackColor = Color.LightYellow;
                    controles[i].Focus();
                    Application.DoEvents();
                    var focado = controles[i].BackColor.Name;
                    form.Controls[0].Focus();
                    Application.DoEvents();
                    // Each entry names the type, so a failed assertion shows which control it was.
                    // Name gives a known colour's name, such as Azure; a colour built from ARGB
                    // values would give a hex name and fail.
                    cores[i] = controles[i].GetType().Name + ": " + focado + ", " + controles[i].BackColor.Name;
                }
            }
            return cores;
        }

        [Fact]
        public void FocusColour_IsAzureWhileFocused_ThenTheOwnColourReturns()
        {
            // EndsWith skips the type prefix: Azure while focused, LightYellow after.
            foreach (var cores in CoresAoFocar(true))
                Assert.EndsWith(": Azure, LightYellow", cores);
        }

        [Fact]
        public void FocusColour_StaysUnchangedWhenSwitchedOff()
        {
            // With the switch off, the focus changes no colour.
            foreach (var cores in CoresAoFocar(false))
                Assert.EndsWith(": LightYellow, LightYellow", cores);
        }
    }
}
