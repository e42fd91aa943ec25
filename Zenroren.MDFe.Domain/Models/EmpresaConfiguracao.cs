/*
 * Per-company synchronization settings: which documents are synced (NF-e, CT-e, PGDAS), the
 * automatic sync and manifest options, the environment, the last NSU read for NF-e and CT-e, an
 * e-mail address and output folders. The constructor and Alterar both assign everything and then
 * call Validate. Validate first normalizes the manifest flag through Configurar, then checks the
 * flag combination and the folders. Notifications from each Validate call are appended to those of
 * earlier calls.
 */
using Flunt.Notifications;
using Flunt.Validations;
using Zenroren.MDFe.Domain.Enums;
using System.IO;

namespace Zenroren.MDFe.Domain.Models
{
    public class EmpresaConfiguracao : Notifiable, IValidatable
    {
        protected EmpresaConfiguracao() { }

        private EmpresaConfiguracao(
            bool sincronizaNFeAutomaticamente,
            bool manifestaCienciaAutomaticamente,
            bool baixarXmlComAutorizacaoAutXML,
            ETipoAmbiente tipoAmbiente,
            bool sincronizaCTeAutomaticamente,
            bool sincronizaNfe,
            bool sincronizaCte,
            bool sincronizaPGDas,
            long ultimoNsuNfe,
            long ultimoNsuCte,
            string emailEnvioXmls,
            bool baixarXmlComAutorizacaoTransp,
            string caminhoNfeSaida,
            string caminhoCteSaida

            )
        {
            SincronizaNFeAutomaticamente = sincronizaNFeAutomaticamente;
            ManifestaCienciaAutomaticamente = manifestaCienciaAutomaticamente;
            BaixarXmlComAutorizacaoAutXML = baixarXmlComAutorizacaoAutXML;
            TipoAmbiente = tipoAmbiente;
            SincronizaCTeAutomaticamente = sincronizaCTeAutomaticamente;
            SincronizaNfe = sincronizaNfe;
            SincronizaCte = sincronizaCte;
            SincronizaPGDas = sincronizaPGDas;
            // The constructor stores the NSU values as given; only Alterar, through the Atualizar
            // methods, clamps negative values to zero.
            UltimoNsuNfe = ultimoNsuNfe;
            UltimoNsuCte = ultimoNsuCte;
            EmailEnvioXmls = emailEnvioXmls;
            BaixarXmlComAutorizacaoTransp = baixarXmlComAutorizacaoTransp;
            CaminhoNfeSaida = caminhoNfeSaida;
            CaminhoCteSaida = caminhoCteSaida;
            Validate();
        }

        public bool SincronizaNFeAutomaticamente { get; private set; }
        public bool ManifestaCienciaAutomaticamente { get; private set; }
        public bool BaixarXmlComAutorizacaoAutXML { get; private set; }
        public ETipoAmbiente TipoAmbiente { get; private set; }
        public bool SincronizaCTeAutomaticamente { get; private set; }
        public bool SincronizaNfe { get; private set; }
        public bool SincronizaCte { get; private set; }
        public bool SincronizaPGDas { get; private set; }
        public long UltimoNsuNfe { get; private set; }
        public long UltimoNsuCte { get; private set; }
        public string EmailEnvioXmls { get; private set; }
        public bool BaixarXmlComAutorizacaoTransp { get; private set; }
        public string CaminhoNfeSaida { get; private set; }
        public string CaminhoCteSaida { get; private set; }

        public void Validate()
        {
            // Configurar runs before the checks, so the manifest flag is already normalized when
            // the contract reads it.
            Configurar();

            // At least one of NF-e, CT-e or PGDAS sync must be on, and that notification has an
            // empty property name.
            AddNotifications(new Contract()
                .IsTrue(SincronizaNfe || SincronizaCte || SincronizaPGDas, "", "Sincroniza Nfe, Sincroniza Cte ou PGDAS é obrigatório selecionar pelo menos uma das três opções")
                .IsFalse(!SincronizaNFeAutomaticamente && ManifestaCienciaAutomaticamente, "RealizarManifestoAutomaticamente", "Para manifestar ciência automaticamente precisa também selecionar a opção sincronizar automáticamente"));

            // The folder checks hit the file system at validation time, so the result depends on
            // the machine running it; a null or empty path is accepted.
            if (!string.IsNullOrEmpty(CaminhoNfeSaida) && !Directory.Exists(CaminhoNfeSaida))
            {
                AddNotification("CaminhoNfeSaida", "Caminho da pasta das Nfe de saída não existe");
            }

            if (!string.IsNullOrEmpty(CaminhoCteSaida) && !Directory.Exists(CaminhoCteSaida))
            {
                AddNotification("CaminhoCteSaida", "Caminho da pasta dos Cte de saída não existe");
            }


            // The e-mail is required only when PGDAS sync is on, and only to be non-empty; its
            // format is not checked here.
            if (this.SincronizaPGDas && string.IsNullOrEmpty(EmailEnvioXmls))
            {
                AddNotification("EmailEnvioXmls", "E-mail não informado");
            }
        }
        /// <summary>
        /// Takes the same fields as the constructor, except that the NSUs pass through the clamping
        /// methods; Validate then runs on the whole new state.
        /// </summary>
        public void Alterar(
            bool sincronizaNFeAutomaticamente,
            bool manifestaCienciaAutomaticamente,
            bool baixarXmlComAutorizacaoAutXML,
            ETipoAmbiente tipoAmbiente,
            bool sincronizaCTeAutomaticamente,
            bool sincronizaNfe,
            bool sincronizaCte,
            bool sincronizaPGDas,
            long ultimoNsuNfe,
            long ultimoNsuCte,
            string emailEnvioXmls,
            bool baixarXmlComAutorizacaoTransp,
            string caminhoNfeSaida,
            string caminhoCteSaida
            )
        {
            SincronizaNFeAutomaticamente = sincronizaNFeAutomaticamente;
            ManifestaCienciaAutomaticamente = manifestaCienciaAutomaticamente;
            BaixarXmlComAutorizacaoAutXML = baixarXmlComAutorizacaoAutXML;
            BaixarXmlComAutorizacaoTransp = baixarXmlComAutorizacaoTransp;
            TipoAmbiente = tipoAmbiente;
            SincronizaCTeAutomaticamente = sincronizaCTeAutomaticamente;
            SincronizaNfe = sincronizaNfe;
            SincronizaCte = sincronizaCte;
            SincronizaPGDas = sincronizaPGDas;
            EmailEnvioXmls = emailEnvioXmls;
            AtualizarUltimoNsuNfe(ultimoNsuNfe);
            AtualizarUltimoNsuCte(ultimoNsuCte);
            CaminhoNfeSaida = caminhoNfeSaida;
            CaminhoCteSaida = caminhoCteSaida;
            Validate();
        }

        /// <summary>
        /// Negative values become 0: -5 stores 0, while 120 stores 120. No validation runs.
        /// </summary>
        public void AtualizarUltimoNsuNfe(long nsuNfe)
        {
            this.UltimoNsuNfe = nsuNfe < 0 ? 0 : nsuNfe;
        }

        public void AtualizarUltimoNsuCte(long nsuCte)
        {
            this.UltimoNsuCte = nsuCte < 0 ? 0 : nsuCte;
        }

        /// <summary>
        /// If automatic NF-e sync is off, manifesting is forced off, so (false, true) becomes
        /// (false, false); with sync on, the manifest flag is left as given.
        /// </summary>
        private void Configurar()
        {
            if (!SincronizaNFeAutomaticamente)
            {
                ManifestaCienciaAutomaticamente = false;
            }

        }
        public static class Factory
        {
            /// <summary>
            /// The only public way to build one; the instance it returns has already been validated
            /// by the constructor.
            /// </summary>
            public static EmpresaConfiguracao Create(
            bool sincronizaNFeAutomaticamente,
            bool manifestaCienciaAutomaticamente,
            bool baixarXmlComAutorizacaoAutXML,
            ETipoAmbiente tipoAmbiente,
            bool sincronizaCTeAutomaticamente,
            bool sincronizaNfe,
            bool sincronizaCte,
            bool sincronizaPGDas,
            long ultimoNsuNfe,
            long ultimoNsuCte,
            string emailEnvioXmls,
            bool baixarXmlComAutorizacaoTransp,
            string caminhoNfeSaida,
            string caminhoCteSaida
            )
            {
                return new EmpresaConfiguracao(sincronizaNFeAutomaticamente, manifestaCienciaAutomaticamente, baixarXmlComAutorizacaoAutXML, tipoAmbiente, sincronizaCTeAutomaticamente, sincronizaNfe, sincronizaCte, sincronizaPGDas, ultimoNsuNfe, ultimoNsuCte, emailEnvioXmls, baixarXmlComAutorizacaoTransp, caminhoNfeSaida, caminhoCteSaida);
            }
        }
    }
}
