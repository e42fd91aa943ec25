/*
 * Asks the Windows wininet library whether the machine reports a network connection.
 */
using System.Runtime.InteropServices;

namespace Zenroren.MDFe.Forms.DataObjects
{
    public class Internet
    {
        [DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int Description, int ReservedValue);
        public static bool EstaConectadoWeb()
        {
            int connDesc;
            // The flags returned through connDesc are discarded, and only the boolean result is
            // used.
            return InternetGetConnectedState(out connDesc, 0);
        }
    }
}
