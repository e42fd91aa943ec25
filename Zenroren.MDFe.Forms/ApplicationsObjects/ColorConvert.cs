/*
 * Turns the text that Color.ToString produces back into a Color, and gives white for null or empty
 * input.
 */
using System.Drawing;

namespace Zenroren.MDFe.Forms.ApplicationsObjects
{
    public class ColorConvert
    {
        public static Color ConvertStringToColor(string strColor)
        {
            if (string.IsNullOrEmpty(strColor))
                return Color.White;

            string[] vetor = strColor.Split(',');

            // Four comma parts is the "Color [A=.., R=.., G=.., B=..]" form. Substring(3) drops a
            // prefix such as " R=", so " R=12" gives 12, and alpha is not read.
            if (vetor.Length == 4)
                return Color.FromArgb(int.Parse(vetor[1].Substring(3)),
                    int.Parse(vetor[2].Substring(3)),
                    int.Parse(vetor[3].Substring(3).Replace("]", "")));

            // For the named form, "Color [Red]" minus the 7-character "Color [" and the closing
            // bracket leaves "Red" for FromHtml.
            return ColorTranslator.FromHtml(strColor.Substring(7, strColor.Length - 8));
        }
    }
}
