/*
 * Holds application-wide settings: XML and schema folders, a download folder, a request timeout,
 * the TLS protocol choice, interface flags and automatic e-mail settings. Factory.Create supplies
 * defaults and forces automatic e-mail on when an address is given. The private constructor then
 * fills empty folders with paths under the executable's folder and validates. Alterar replaces
 * every setting and validates again, while the two single-flag setters change one value without
 * validation. Problems are reported as notifications rather than exceptions.
 */
using Flunt.Notifications;
using Flunt.Validations;
using Zenroren.MDFe.Domain.DataObjects;
using Zenroren.MDFe.Domain.Interfaces;
using System;
using System.IO;
using System.Net;

namespace Zenroren.MDFe.Domain.Models
{
    public class ConfiguracaoGeral : Entity, IValidatable, IAggregateRoot
    {
        protected ConfiguracaoGeral()
        {

        }

        /// <summary>
        /// Computed once, when the type is first used, from the location of the assembly containing
        /// this class; it is the base for the default folders.
        /// </summary>
        public static readonly string CaminhoXmlsRoot = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

        private ConfiguracaoGeral(string caminhoSalvarXml, string caminhoSchemas, string caminhoDownloadDAS, int timeOut, SecurityProtocolType securityProtocolType,
                                  bool menuLateralAberto, bool sempreVisualizarNaBarraTarefaz, bool emailEnvioAutomatico, string emailEnvioXmls, bool forcarVisualizarZenrorenId)
        {
            // An empty or null argument becomes <root>\xmls, and the schema path on the next line
            // becomes <root>\schemas\400, where <root> is CaminhoXmlsRoot.
            CaminhoSalvarXml = string.IsNullOrEmpty(caminhoSalvarXml) ? Path.Combine(CaminhoXmlsRoot, "xmls") : caminhoSalvarXml;
            CaminhoSchemas = string.IsNullOrEmpty(caminhoSchemas) ? Path.Combine(CaminhoXmlsRoot, "schemas", "400") : caminhoSchemas;
            CaminhoDownloadDAS = caminhoDownloadDAS;
            TimeOut = timeOut;
            SecurityProtocolType = securityProtocolType;
            MenuLateralAberto = menuLateralAberto;
            SempreVisualizarNaBarraTarefaz = sempreVisualizarNaBarraTarefaz;
            EmailEnvioAutomatico = emailEnvioAutomatico;
            EmailEnvioXmls = emailEnvioXmls;
            // Always false on creation; only Alterar can turn it on.
            SalvarTodosDfesBaixados = false;
            ForcarVisualizarZenrorenId = forcarVisualizarZenrorenId;
            Validate();
        }

        public string CaminhoSalvarXml { get; private set; }
        public string CaminhoSchemas { get; private set; }
        public string CaminhoDownloadDAS { get; private set; }
        public int TimeOut { get; private set; }
        public SecurityProtocolType SecurityProtocolType { get; private set; }
        public bool MenuLateralAberto { get; private set; }
        public bool SempreVisualizarNaBarraTarefaz { get; private set; }
        public string EmailEnvioXmls { get; private set; }
        public bool EmailEnvioAutomatico { get; private set; }
        public bool SalvarTodosDfesBaixados { get; private set; }
        public bool ForcarVisualizarZenrorenId { get; private set; }

        /// <summary>
        /// Unlike the constructor, this stores empty folder paths as given rather than replacing
        /// them with defaults, so Validate flags any folder path shorter than 3 characters.
        /// </summary>
        public void Alterar(string caminhoSalvarXml, string caminhoSchemas, string caminhoDownloadDAS, int timeOut, SecurityProtocolType securityProtocolType,
                            bool menuLateralAberto, bool sempreVisualizarNaBarraTarefaz, bool emailEnvioAutomatico, string emailEnvioXmls,
                            bool salvarTodosDfesBaixados, bool forcarVisualizarZenrorenId)
        {
            CaminhoSalvarXml = caminhoSalvarXml;
            CaminhoSchemas = caminhoSchemas;
            CaminhoDownloadDAS = caminhoDownloadDAS;
            TimeOut = timeOut;
            SecurityProtocolType = securityProtocolType;
            MenuLateralAberto = menuLateralAberto;
            SempreVisualizarNaBarraTarefaz = sempreVisualizarNaBarraTarefaz;
            EmailEnvioAutomatico = emailEnvioAutomatico;
            EmailEnvioXmls = emailEnvioXmls;
            SalvarTodosDfesBaixados = salvarTodosDfesBaixados;
            ForcarVisualizarZenrorenId = forcarVisualizarZenrorenId;

            Validate();
        }

        /// <summary>
        /// Changes only this flag and skips Validate, as does AlterarEmailEnvioAutomatico below.
        /// </summary>
        public void AlterarMenuLateralAberto(bool menuLateralAberto)
        {
            MenuLateralAberto = menuLateralAberto;
        }

        public void AlterarEmailEnvioAutomatico(bool emailEnvioAutomatico)
        {
            EmailEnvioAutomatico = emailEnvioAutomatico;
        }

        public void Validate()
        {
            // The ?? "" lets HasMinLen handle null paths. TimeOut is in milliseconds, as the
            // message implies: 10000 passes and 9999 adds a notification.
            AddNotifications(new Contract().HasMinLen(CaminhoSalvarXml ?? "", 3, "CaminhoSalvarXml", "Caminho Salvar Xml inválido, preenchimento obrigatório")
                                             .HasMinLen(CaminhoSchemas ?? "", 3, "CaminhoSchemas", "Caminho Schemas inválido, preechimento obrigatório")
                                             .IsGreaterOrEqualsThan(TimeOut,10000,"TimeOut", "TimeOut inválido, minimo 10 segundos")
                                             );
        }

        public static class Factory
        {
            /// <summary>
            /// The defaults pass Validate: timeOut 10000 meets the minimum exactly, and the
            /// constructor replaces the empty paths with the default folders.
            /// </summary>
            public static ConfiguracaoGeral Create(string caminhoSalvarXml = "", string caminhoSchemas = "", string caminhoDownloadDas = "", int timeOut = 10000, SecurityProtocolType securityProtocolType = SecurityProtocolType.Tls12,
                                                   bool menuLateralAberto = true, bool sempreVisualizarNaBarraTarefaz = false, bool emailEnvioAutomatico = false, string emailEnvioXmls = "",
                                                   bool forcarVisualizarZenrorenId = false)
            {
                // A non-empty address overrides the emailEnvioAutomatico argument, so passing any
                // address together with emailEnvioAutomatico false still stores true.
                if (!String.IsNullOrEmpty(emailEnvioXmls))
                {
                    emailEnvioAutomatico = true;
                }

                return new ConfiguracaoGeral(caminhoSalvarXml, caminhoSchemas, caminhoDownloadDas, timeOut, securityProtocolType, menuLateralAberto, sempreVisualizarNaBarraTarefaz, emailEnvioAutomatico, emailEnvioXmls, forcarVisualizarZenrorenId);
            }
        }
    }
}
