/*
 * Represents a PDF record with a document number, company document, corporate name, period, due
 * date and value, and loads the file's bytes into memory when created. Identificar and EnviarEmail
 * mark progress, RenomearArquivo stores the new path, and SalvarArquivoFisico writes the in-memory
 * bytes back to disk. ControleEmails holds the related sending records. The constructor does not
 * run Validate.
 */
using Flunt.Notifications;
using Flunt.Validations;
using Zenroren.MDFe.Domain.DataObjects;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.ValueObjects.Documentos;
using System;
using System.Collections.Generic;
using System.IO;

namespace Zenroren.MDFe.Domain.Models
{
    public class PdfPGDas : Entity, IValidatable, IAggregateRoot
    {
        protected PdfPGDas() { }

        private PdfPGDas(string numeroDocumento, string documento, string razaoSocial, DateTime dataPeriodoApuracao, DateTime dataVencimento, decimal valorDocumento, string caminhoNomeArquivo)
        {
            NumeroDocumento = numeroDocumento;
            // The document text is wrapped in a Documento value object, whose state Validate
            // checks later.
            Documento = new Documento(documento);
            RazaoSocial = razaoSocial;
            DataPeriodoApuracao = dataPeriodoApuracao;
            DataVencimento = dataVencimento;
            ValorDocumento = valorDocumento;
            CaminhoNomeArquivo = caminhoNomeArquivo;

            // Arquivo is loaded only if the file exists at this moment; otherwise it stays null.
            ConverterArquivoFisicoBytes(caminhoNomeArquivo);

            FoiIdentificado = false;
            FoiEnviadoEmail = false;
        }

        public string NumeroDocumento { get; private set; }
        public Documento Documento { get; private set; }
        public string RazaoSocial { get; private set; }
        public DateTime DataPeriodoApuracao { get; private set; }
        public DateTime DataVencimento { get; private set; }
        public decimal ValorDocumento { get; private set; }

        /// <summary>
        /// Aqui é o endereço do arquivo
        /// </summary>
        public string CaminhoNomeArquivo { get; private set; }
        /// <summary>
        /// Será preenchido logo após dessa pdf ser identificado.
        /// </summary>
        public string CaminhoNomeArquivoRenomeado { get; private set; }
        public bool FoiIdentificado { get; private set; }
        public bool FoiEnviadoEmail { get; private set; }
        /// <summary>
        /// Aqui é o arquivo em si lançado na memória
        /// </summary>
        public byte[] Arquivo { get; private set; }
        public ICollection<PdfPGDasControleEmail> ControleEmails { get; private set; }


        /// <summary>
        /// Identificar and EnviarEmail only set their flag to true, and no member here sets either
        /// flag back to false.
        /// </summary>
        public void Identificar()
        {
            FoiIdentificado = true;
        }

        public void EnviarEmail()
        {
            FoiEnviadoEmail = true;
        }

        public void RenomearArquivo(string caminhoNomeArquivoRenomeado) 
        {
            CaminhoNomeArquivoRenomeado = caminhoNomeArquivoRenomeado;
        }

        /// <summary>
        /// Any existing file at the target path is removed first, then Arquivo is written out.
        /// Arquivo is null when the source file was missing at construction, and File.WriteAllBytes
        /// throws for a null array.
        /// </summary>
        public void SalvarArquivoFisico(string caminhoArquivo)
        {
            if(File.Exists(caminhoArquivo))
            {
                File.Delete(caminhoArquivo);
            }
            File.WriteAllBytes(caminhoArquivo, this.Arquivo);
        }

        /// <summary>
        /// Reads CaminhoNomeArquivo, which the constructor has already set to the same path it
        /// passes in here.
        /// </summary>
        private void ConverterArquivoFisicoBytes(string caminhoArquivo)
        {
            if(!File.Exists(caminhoArquivo))
            {
                return;
            }

            Arquivo = File.ReadAllBytes(CaminhoNomeArquivo);
        }

        public void Validate()
        {
            // The RazaoSocial length must fall in the 1 to 150 range, the number must be
            // non-empty, and the value must be strictly above zero.
            AddNotifications(new Contract().IsBetween(RazaoSocial.Length, 1, 150, "RazaoSocial", "Razão Social inválido, quantidade de caracteres deve ser entre 1 e 150")
                                           .IsNotNullOrEmpty(NumeroDocumento,"NumeroDocumento","Número do documento não foi informado")
                                           .IsGreaterThan(ValorDocumento,decimal.Zero,"ValorDocumento","Valor do documento não informado"));
            // Document notifications are merged only when the Documento reports itself invalid.
            if(Documento.Invalid)
            {
                AddNotifications(Documento);
            }
        }


        public static class Factory
        {
            public static PdfPGDas Create(string numeroDocumento, string documento, string razaoSocial, DateTime dataPeriodoApuracao, DateTime dataVencimento, decimal valorDocumento, string caminhoNomeArquivo)
            {
                return new PdfPGDas(numeroDocumento, documento, razaoSocial, dataPeriodoApuracao, dataVencimento, valorDocumento, caminhoNomeArquivo);
            }
        }
    }
}
