/*
 * Records one e-mail sending attempt for a PdfPGDas record and a company, with a note and whether
 * the attempt succeeded. It carries both the id and a reference to that PdfPGDas. Validate
 * performs no checks, and Factory.Create is the only public way to build an instance.
 */
using Flunt.Notifications;
using Flunt.Validations;
using Zenroren.MDFe.Domain.DataObjects;

namespace Zenroren.MDFe.Domain.Models
{
    public class PdfPGDasControleEmail : Entity, IValidatable
    {
        protected PdfPGDasControleEmail() { }

        private PdfPGDasControleEmail(int pdfPGDasId, int empresaId, string observacao, bool enviadoComSucesso)
        {
            PdfPGDasId = pdfPGDasId;
            EmpresaId = empresaId;
            Observacao = observacao;
            EnviadoComSucesso = enviadoComSucesso;
        }

        public int PdfPGDasId { get; private set; }
        public int EmpresaId { get; private set; }
        public string Observacao { get; private set; }
        public bool EnviadoComSucesso { get; private set; }
        public PdfPGDas PdfPGDas { get; private set; }

        public void Validate()
        {
        }

        public static class Factory
        {
            public static PdfPGDasControleEmail Create(int pdfPGDasId, int empresaId, string observacao, bool enviadoComSucesso)
            {
                return new PdfPGDasControleEmail(pdfPGDasId, empresaId, observacao, enviadoComSucesso);
            }
        }
    }
}
