/*
 * Groups the NfeResumidaSaida and CteResumidoSaida items found, and both lists start empty rather
 * than null.
 */
using System.Collections.Generic;
using Zenroren.MDFe.Domain.Models;

namespace Zenroren.MDFe.Forms.DataObjects
{
    public class XmlSaidaLocalizados
    {
        public List<NfeResumidaSaida> NfeResumidaSaidas { get; set; } = new List<NfeResumidaSaida>();
        public List<CteResumidoSaida> CteResumidaSaidas { get; set; } = new List<CteResumidoSaida>();
    }
}
