/*
 * Fixed colors, one per status, exposed as read-only static properties so that every screen uses
 * the same shade.
 */
using System.Drawing;

namespace Zenroren.MDFe.Forms.DataObjects
{
    public static class CorStatus
    {
        public static Color CienciaOk { get; } = Color.ForestGreen;
        public static Color ConfirmacaoOk { get; } = Color.DarkGreen;
        public static Color DesconhecimentoOk { get; } = Color.Chocolate;
        public static Color NaoRealizadaOk { get; } = Color.Indigo;
        public static Color DownloadOk { get; } = Color.DodgerBlue;
    }
}
