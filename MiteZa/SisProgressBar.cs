/*
 * A ProgressBar that paints itself: it draws a themed track when the renderer is available, then a
 * bar filled with the Color brush.
 */
using System.Drawing;
using System.Windows.Forms;
namespace MiteZa
{
    public class SisProgressBar : ProgressBar
    {
        public SisProgressBar()
        {
            // UserPaint sends drawing to OnPaint instead of the native control.
            SetStyle(ControlStyles.UserPaint, true);
        }
        public Brush Color { get; set; }
        protected override void OnPaint(PaintEventArgs e)
        {
            if (Color == null)
                Color = Brushes.Green;

            var rect = ClientRectangle;

            if (ProgressBarRenderer.IsSupported)
                ProgressBarRenderer.DrawHorizontalBar(e.Graphics, ClientRectangle);

            // For example, with a width of 204, Value 50 and Maximum 100, the fill is 204*0.5-4 =
            // 98 pixels wide, inset by 2 pixels.
            rect.Width = (int)((rect.Width * ((double)Value / Maximum))) - 4;
            rect.Height = rect.Height - 4;
            e.Graphics.FillRectangle(Color, 2, 2, rect.Width, rect.Height);
        }
    }
}
