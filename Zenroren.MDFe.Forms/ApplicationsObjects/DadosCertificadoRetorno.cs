/*
 * Holds a certificate's name, serial number and validity window. The name is trimmed when the
 * object is built and can later be replaced from a subject string.
 */
using System;

namespace Zenroren.MDFe.Forms.ApplicationsObjects
{
    public class DadosCertificadoRetorno
    {
        public DadosCertificadoRetorno(string friendlyName, string serialNumber, DateTime notBefore, DateTime notAfter)
        {
            Nome = (friendlyName ?? "").Trim();
            NumeroSerial = serialNumber;
            DataValidadeInicial = notBefore;
            DataValidadeFinal = notAfter;
        }

        public string Nome { get; private set; }
        public string NumeroSerial { get; private set; }
        public DateTime DataValidadeInicial { get; private set; }
        public DateTime DataValidadeFinal { get; private set; }

        /// <summary>
        /// Keeps the text before the first comma and then before the first colon, so "CN=ABC:123,
        /// O=X" gives "CN=ABC".
        /// </summary>
        public void Separar(string subject)
        {
            var splitDoSubject = subject.Split(',');
            Nome = splitDoSubject[0].Split(':')[0];
        }
    }
}
