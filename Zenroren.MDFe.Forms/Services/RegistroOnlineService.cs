using Newtonsoft.Json;
using Zenroren.MDFe.Forms.ApplicationsObjects;
using System.Net;

namespace Zenroren.MDFe.Forms.Services
{
    public class RegistroOnlineService
    {
        /// <summary>
        /// Asks the licence server for the registration of a series and client; null when it has
        /// none or refuses.
        /// </summary>
        public static RegistroOnline BuscarRegistroOnline(int serieId, int clienteId)
        {
            try
            {
                var json = new WebClient().DownloadString($"https://licencas-api.example/api/v1/registros/{serieId}/{clienteId}");
                var registro = JsonConvert.DeserializeObject<RegistroOnline>(json);
                return string.IsNullOrEmpty(registro?.ChaveRegistro) ? null : registro;
            }
            catch (WebException)
            {
                return null;
            }
        }
    }
}
