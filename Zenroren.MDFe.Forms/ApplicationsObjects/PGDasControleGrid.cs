/*
 * Bundles a PdfPGDas with a company id and descriptive text, and all three stay settable after
 * construction.
 */
using Zenroren.MDFe.Domain.Models;

namespace Zenroren.MDFe.Forms.ApplicationsObjects
{
    public class PGDasControleGrid
    {
        public PGDasControleGrid(PdfPGDas pdfPGDas, int empresaId, string empresaDados)
        {
            PdfPGDas = pdfPGDas;
            EmpresaId = empresaId;
            EmpresaDados = empresaDados;
        }

        public PdfPGDas PdfPGDas { get; set; }
        public int EmpresaId { get; set; }
        public string EmpresaDados { get; set; }
    }
}
