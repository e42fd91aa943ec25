/*
 * A DateTimePicker that starts out blank and switches to the short date format once a value is
 * chosen or the calendar closes; Backspace blanks it again.
 */
using System;
using System.Windows.Forms;

namespace MiteZa
{
    public class SisDateTimePicker : DateTimePicker
    {
        public SisDateTimePicker()
        {
            // A custom format of a single space draws nothing, so the box looks empty until a date
            // is picked.
            CustomFormat = " ";
            Format = DateTimePickerFormat.Custom;
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            switch (e.KeyCode)
            {
                case Keys.Back: //Trata a tecla Back
                    // Only the display is blanked; Value keeps its last date.
                    CustomFormat = " ";
                    Format = DateTimePickerFormat.Custom;

                    break;
            }
        }
        protected override void OnValueChanged(EventArgs eventargs)
        {
            base.OnValueChanged(eventargs);

            Format = DateTimePickerFormat.Short;
            Text = Value.ToShortDateString();
        }
        protected override void OnCloseUp(EventArgs eventargs)
        {
            base.OnCloseUp(eventargs);

            // Choosing the date Value already holds raises no ValueChanged: closing the calendar shows it.
            Format = DateTimePickerFormat.Short;
        }

    }
}
