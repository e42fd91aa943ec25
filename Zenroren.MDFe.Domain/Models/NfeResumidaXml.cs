/*
 * Holds the raw XML text of one NfeResumida, linked through NfeResumidaId; the constructor leaves
 * Id unset.
 */
namespace Zenroren.MDFe.Domain.Models
{
    public class NfeResumidaXml
    {
        protected NfeResumidaXml() { }

        public NfeResumidaXml(int nfeResumidaId, string xml)
        {
            NfeResumidaId = nfeResumidaId;
            Xml = xml;
        }

        public int Id { get; private set; }
        public string Xml { get; private set; }
        public int NfeResumidaId { get; private set; }
        public NfeResumida NfeResumida { get; set; }
    }
}
