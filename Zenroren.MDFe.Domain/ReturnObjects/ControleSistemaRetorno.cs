/*
 * Holds identifying data about a client installation (reseller, client, computer, system, user,
 * installed version) plus a log text; the constructor sets each value, and public setters let any
 * be replaced later.
 */
namespace Zenroren.MDFe.Domain.ReturnObjects
{
    public class ControleSistemaRetorno
    {
        /// <summary>
        /// Stores each argument as given, with no checks for null or empty values.
        /// </summary>
        public ControleSistemaRetorno(int revendaId, int clienteId, string nomeComputador, int sistemaId, string usuarioSistema, string versaoNoCliente, string logRetorno)
        {
            RevendaId = revendaId;
            ClienteId = clienteId;
            NomeComputador = nomeComputador;
            SistemaId = sistemaId;
            UsuarioSistema = usuarioSistema;
            VersaoNoCliente = versaoNoCliente;
            LogRetorno = logRetorno;
        }

        public int RevendaId { get; set; }
        public int ClienteId { get; set; }
        public string NomeComputador { get; set; }
        public int SistemaId { get; set; }
        public string UsuarioSistema { get; set; }
        public string VersaoNoCliente { get; set; }
        public string LogRetorno { get; set; }
        public string Pw { get => "YOUR_SECRET_HERE"; }
    }
}
