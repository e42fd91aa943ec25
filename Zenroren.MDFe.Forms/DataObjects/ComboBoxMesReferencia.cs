/*
 * Supplies month choices for a combo box, mapping display text such as "03 - março" to the
 * two-digit month "03".
 */
using System.Collections.Generic;

namespace Zenroren.MDFe.Forms.DataObjects
{
    public class ComboBoxMesReferencia
    {
        public static Dictionary<string, string> ObterMesesReferencia()
        {
            // A new dictionary is built on each call, so callers may change it freely. Its twelve
            // keys are unique.
            return new Dictionary<string, string>
            {
                {"01 - janeiro", "01"},
                {"02 - fevereiro", "02"},
                {"03 - março", "03"},
                {"04 - abril", "04"},
                {"05 - maio", "05"},
                {"06 - junho", "06"},
                {"07 - julho", "07"},
                {"08 - agosto", "08"},
                {"09 - setembro", "09"},
                {"10 - outubro", "10"},
                {"11 - novembro", "11"},
                {"12 - dezembro", "12"}
            };
        }
    }
}
