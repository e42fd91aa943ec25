/*
 * Company aggregate. Construction turns the raw document into a Documento, trims the name, parses
 * the state into EEstado, builds the certificate and the accounting integration, keeps the given
 * configuration and then validates. Whether the certificate is checked depends on the
 * configuration's NF-e and CT-e sync flags, so Configuracao must be set before Validate runs. Each
 * Alterar method changes one part and then either re-runs Validate or merges that part's
 * notifications, which add to any already held.
 */
using Flunt.Validations;
using Zenroren.MDFe.Domain.DataObjects;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.ValueObjects.Contatos;
using Zenroren.MDFe.Domain.ValueObjects.Documentos;
using System;
using System.Collections.Generic;

namespace Zenroren.MDFe.Domain.Models
{
    public class Empresa : Entity, IValidatable, IAggregateRoot
    {

        protected Empresa() { }

        private Empresa(
            string documento,
            string nome,
            string uf,
            string numeroDeSerie,
            string caminhoArquivo,
            string senha,
            ETipoCertificado tipoCertificado,
            DateTime dataValidade,
            EmpresaConfiguracao configuracao
            )
        {

            Documento = new Documento(documento);
            // A null name becomes an empty string, so Validate can read Nome.Length; an empty name
            // then fails the length check.
            Nome = (nome ?? "").Trim();
            // Parsing ignores case. If it fails, for example on an unrecognized abbreviation,
            // estado keeps the enum default, whose hash code is 0, so Validate reports the UF as
            // missing.
            System.Enum.TryParse<EEstado>(uf, true, out EEstado estado);
            UF = estado;
            CertificadoDigital = Models.CertificadoDigital.Factory.Create(numeroDeSerie, caminhoArquivo, senha, tipoCertificado, dataValidade);
            Configuracao = configuracao;
            // The integration starts inactive, with the entity's current Id as the accounting
            // company id, so it adds no notification.
            DefinirIntegracaoContabil(Id, false);
            Validate();
        }

        public Documento Documento { get; private set; }
        public string Nome { get; private set; }
        public EEstado UF { get; private set; }
        public CertificadoDigital CertificadoDigital { get; private set; }
        public EmpresaConfiguracao Configuracao { get; private set; }
        public EmpresaIntegracaoContabil IntegracaoContabil { get; private set; }

        public ICollection<VerificacaoWebService> VerificacoesWebService { get; private set; }
        public ICollection<NfeResumida> NfeResumidas { get; private set; }

        /// <summary>
        /// The configuration's own notifications are not merged here; only AlterarConfiguracao
        /// merges them.
        /// </summary>
        public void Validate()
        {
            AddNotifications(new Contract()
                .IsFalse(UF.GetHashCode() == 0, "UF", "UF da empresa não informado")
                .IsBetween(Nome.Length, 2, 61, "Nome", "Nome inválido, quantidade de caracteres deve ser entre 3 e 60"));

            AddNotifications(Documento);

            //valida o certificado e sua vencimento quando for uma empresa que precisar do certificado
            if (this.Configuracao.SincronizaCte || this.Configuracao.SincronizaNfe)
            {
                AddNotifications(CertificadoDigital);
            }
            else
            {
                //PGDAS
                if (this.Configuracao.SincronizaPGDas && (!this.Configuracao.SincronizaNfe && !this.Configuracao.SincronizaCte))
                {
                    this.CertificadoDigital.Alterar("23", "caminho", "123", ETipoCertificado.A1, DateTime.Now.AddYears(1));
                }
            }
        }

        /// <summary>
        /// Replaces the document, name and state using the constructor's normalization, then runs
        /// the full Validate again; earlier notifications stay alongside the new ones.
        /// </summary>
        public void Alterar(
            string documento,
            string nome,
            string uf
            )
        {
            Documento = new Documento(documento);
            Nome = (nome ?? "").Trim();
            System.Enum.TryParse<EEstado>(uf, true, out EEstado estado);
            UF = estado;
            Validate();
        }
        public void AlterarCertificado(
            string numeroDeSerie,
            string caminhoArquivo,
            string senha,
            ETipoCertificado tipoCertificado,
            DateTime dataValidade
            )
        {
            // Only the certificate's notifications are merged, and only when NF-e or CT-e sync is
            // on; Validate is not re-run.
            CertificadoDigital.Alterar(numeroDeSerie, caminhoArquivo, senha, tipoCertificado, dataValidade);
            if (this.Configuracao.SincronizaCte || this.Configuracao.SincronizaNfe)
            {
                AddNotifications(CertificadoDigital);
            }
        }

        public void AlterarConfiguracao(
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
            // Configuracao.Alterar re-validates itself, and its notifications then join this
            // company's; the certificate is not rechecked against the new sync flags.
            Configuracao.Alterar(sincronizaNFeAutomaticamente, manifestaCienciaAutomaticamente, baixarXmlComAutorizacaoAutXML, tipoAmbiente, sincronizaCTeAutomaticamente, sincronizaNfe, sincronizaCte, sincronizaPGDas, ultimoNsuNfe, ultimoNsuCte, emailEnvioXmls, baixarXmlComAutorizacaoTransp, caminhoNfeSaida, caminhoCteSaida);
            AddNotifications(Configuracao);
        }

        public void DefinirIntegracaoContabil(
            int contabilEmpresaId,
            bool integracaoContabilAtiva
        )
        {
            IntegracaoContabil = EmpresaIntegracaoContabil.Factory.Create(contabilEmpresaId, integracaoContabilAtiva);
        }

        public override string ToString()
        {
            // The certificate type's name is cut to its first two characters, so A1 gives "Nome -
            // formatted document - A1". A type name shorter than two characters makes Substring
            // throw.
            return Nome + " - " + Documento.NumeroFormatado + " - " + this.CertificadoDigital.TipoCertificado.ToString().Substring(0, 2);
        }

        public static class Factory
        {
            public static Empresa Create(string documento, string nome, string uf, string numeroDeSerie, string caminhoArquivo, string senha, ETipoCertificado tipoCertificado, DateTime dataValidade, EmpresaConfiguracao configuracao)
            {
                return new Empresa(documento, nome, uf, numeroDeSerie, caminhoArquivo, senha, tipoCertificado, dataValidade, configuracao);
            }
        }
    }
}
