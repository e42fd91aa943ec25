/*
 * Holds a summarized CT-e's raw XML apart from the record, linked by CteResumidoId, with a
 * navigation property back to the CteResumido.
 */
namespace Zenroren.MDFe.Domain.Models
{
    public class CteResumidoXml
    {
        protected CteResumidoXml() { }

        public CteResumidoXml(int cteResumidoId, string xml)
        {
            CteResumidoId = cteResumidoId;
            Xml = xml;
        }

        public int Id { get; private set; }
        public string Xml { get; set; }
        public int CteResumidoId { get; private set; }
        public CteResumido CteResumido { get; set; }
    }
}
