/*
 * Renders a ReportViewer's local report to PDF bytes in memory, then writes them to the given
 * path, replacing any file already there.
 */
using Microsoft.Reporting.WebForms;
using System.IO;

namespace Zenroren.MDFe.Forms.Reports
{
    public static class PDFZenroren
    {
        public static void GerarPDF(ReportViewer rw, string caminhoNomePDF)
        {
            Warning[] warnings;
            string[] streamids;
            string mimeType;
            string encoding;
            string filenameExtension;

            // Rendering runs before any file work, so a render failure leaves an existing file in
            // place.
            byte[] bytes = rw.LocalReport.Render("PDF", null, out mimeType, out encoding, out filenameExtension, out streamids, out warnings);

            if (File.Exists(caminhoNomePDF))
            {
                File.Delete(caminhoNomePDF);
            }

            // A null or empty path still renders the report but writes nothing.
            if (!string.IsNullOrEmpty(caminhoNomePDF))
            {
                FileStream fs = new FileStream(caminhoNomePDF, FileMode.Create);
                fs.Write(bytes, 0, bytes.Length);
                fs.Close();
            }
        }
    }
}
