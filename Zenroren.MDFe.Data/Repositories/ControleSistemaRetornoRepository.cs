/*
 * Reports an operator's machine, version and error log as JSON to a remote HTTP endpoint, without
 * touching the database.
 */
using Newtonsoft.Json;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.ReturnObjects;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Data.Repositories
{
    public class ControleSistemaRetornoRepository : IControleSistemaRetornoRepository
    {
        public async Task IncluirRetorno(int revendaId, int clienteId, string nomeComputador, string operadorNome, string versaoAtual, string logErro)
        {
            string json = string.Empty;
            // Every exception is swallowed, including serialization and network failures, so
            // callers never learn whether the report was delivered.
            try
            {
                using (var cliente = new HttpClient())
                {
                    ControleSistemaRetorno csr = new ControleSistemaRetorno(revendaId, clienteId, nomeComputador, 502, operadorNome, versaoAtual, logErro);

                    json = JsonConvert.SerializeObject(csr);
                    var content = new StringContent(json, Encoding.UTF8, "application/json");
                    content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                    // Task.Run unwraps the post task, so the await lasts until the reply arrives.
                    // The reply is discarded, and the client is disposed only after that.
                    await Task.Run(() => { return cliente.PostAsync(@"http://api.vendor.example/apis/v1/rs", content); });
                }
            }
            catch (Exception) { }
        }
    }
}
