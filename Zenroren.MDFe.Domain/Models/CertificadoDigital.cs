/*
 * Holds a digital certificate's serial number, file path, password, type and expiry date, and
 * records validation failures as Flunt notifications instead of throwing. Both the constructor
 * reached through Factory.Create and Alterar store the inputs and then run Validate, so every
 * change is checked. Callers then read the inherited notification state.
 */
using Flunt.Notifications;
using Flunt.Validations;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.ValueObjects.Segurancas;
using System;
using System.IO;

namespace Zenroren.MDFe.Domain.Models
{
    public class CertificadoDigital : Notifiable, IValidatable
    {
        protected CertificadoDigital() { }

        private CertificadoDigital(string numeroDeSerie, string caminhoArquivo, string senha, ETipoCertificado tipoCertificado, DateTime dataValidade)
        {
            // Null serial number and path become empty strings, so Validate can read
            // NumeroSerie.Length without a null check. An empty serial then fails the length rule.
            NumeroSerie = numeroDeSerie ?? "";
            CaminhoArquivo = caminhoArquivo ?? "";
            Senha = new Senha(senha);
            TipoCertificado = tipoCertificado;
            DataValidade = dataValidade;
            Validate();
        }

        public string NumeroSerie { get; private set; }
        public string CaminhoArquivo { get; private set; }
        public Senha Senha { get; private set; }
        public ETipoCertificado TipoCertificado { get; private set; }
        public DateTime DataValidade { get; private set; }

        public Empresa Empresa { get; private set; }

        public void Validate()
        {
            // Only the date parts are compared, so a certificate whose DataValidade is today at
            // any hour still passes, while one dated yesterday fails.
            AddNotifications(new Contract().IsGreaterOrEqualsThan(DataValidade.Date, DateTime.Now.Date, "DataValidade", "Certificado vencido(expirado)")
                                           .IsBetween(NumeroSerie.Length, 1, 50, "NumeroDeSerie", "Número de Série inválido, quantidade de caracteres deve ser entre 1 e 50"));
            
            // The file check runs only for A1Arquivo certificates with a non-empty path; an empty
            // path adds no notification here.
            if(TipoCertificado == ETipoCertificado.A1Arquivo && !string.IsNullOrEmpty(CaminhoArquivo) && !File.Exists(CaminhoArquivo))
            {
                AddNotification("CaminhoArquivo", "Caminho do Arquivo inválido, o caminho não existe.");
            }

            // Merges any notifications raised by the Senha value object into this certificate's
            // own list.
            AddNotifications(Senha);
        }

        public void Alterar(string numeroDeSerie, string caminhoArquivo, string senha, ETipoCertificado tipoCertificado, DateTime dataValidade)
        {
            NumeroSerie = numeroDeSerie ?? "";
            CaminhoArquivo = caminhoArquivo ?? "";
            Senha = new Senha(senha);
            TipoCertificado = tipoCertificado;
            DataValidade = dataValidade;
            Validate();
        }

        /// <summary>
        /// Uses the same date-only comparison as Validate, so it becomes true from the day after
        /// DataValidade.
        /// </summary>
        public bool CertificadoEstaVencido => DataValidade.Date < DateTime.Now.Date;

        public static class Factory
        {
            public static CertificadoDigital Create(string numeroDeSerie, string caminhoArquivo, string senha, ETipoCertificado tipoCertificado, DateTime dataValidade)
            {
                return new CertificadoDigital(numeroDeSerie, caminhoArquivo, senha, tipoCertificado, dataValidade);
            }
        }
    }
}
