// Shared by the stand-ins (stubs/Zeus and stubs/ReportViewer): a tiny PDF writer for their plain
// printouts, text only, in the standard Helvetica font, A4 pages.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Stubs.Shared
{
    internal static class PdfTexto
    {
        private static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");

        /// <summary>
        /// Lays the lines out top to bottom, wrapping long ones at spaces and starting a new page
        /// when one is full. Landscape pages give long table lines more room.
        /// </summary>
        public static byte[] Gerar(IEnumerable<string> linhas, float tamanhoFonte = 10, bool paisagem = false)
        {
            float largura = paisagem ? 842 : 595, altura = paisagem ? 595 : 842, margem = 40;
            float entrelinha = tamanhoFonte * 1.3f;
            // Helvetica averages about half the font size per character.
            int maxCaracteres = (int)((largura - 2 * margem) / (tamanhoFonte * 0.5f));
            int linhasPorPagina = (int)((altura - 2 * margem) / entrelinha);

            var quebradas = linhas.SelectMany(l => Quebrar(l ?? "", maxCaracteres)).ToList();
            var paginas = new List<List<string>>();
            for (int i = 0; i < quebradas.Count || paginas.Count == 0; i += linhasPorPagina)
                paginas.Add(quebradas.Skip(i).Take(linhasPorPagina).ToList());

            var objetos = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", paginas.Select((p, i) => (4 + 2 * i) + " 0 R")) + "] /Count " + paginas.Count + " >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"
            };
            foreach (var pagina in paginas)
            {
                var conteudo = new StringBuilder();
                conteudo.Append(string.Format(CultureInfo.InvariantCulture, "BT /F1 {0} Tf {1} TL {2} {3} Td\n",
                    tamanhoFonte, entrelinha, margem, altura - margem - tamanhoFonte));
                foreach (var linha in pagina)
                    conteudo.Append('(').Append(Escapar(linha)).Append(") Tj T*\n");
                conteudo.Append("ET");
                objetos.Add(string.Format(CultureInfo.InvariantCulture,
                    "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0} {1}] /Resources << /Font << /F1 3 0 R >> >> /Contents {2} 0 R >>",
                    largura, altura, objetos.Count + 2));
                objetos.Add("<< /Length " + Latin1.GetByteCount(conteudo.ToString()) + " >>\nstream\n" + conteudo + "\nendstream");
            }

            using (var saida = new MemoryStream())
            {
                var offsets = new List<long>();
                Escrever(saida, "%PDF-1.4\n");
                for (int i = 0; i < objetos.Count; i++)
                {
                    offsets.Add(saida.Position);
                    Escrever(saida, (i + 1) + " 0 obj\n" + objetos[i] + "\nendobj\n");
                }
                long xref = saida.Position;
                var tabela = new StringBuilder("xref\n0 " + (objetos.Count + 1) + "\n0000000000 65535 f \n");
                foreach (var offset in offsets)
                    tabela.Append(offset.ToString("D10")).Append(" 00000 n \n");
                tabela.Append("trailer\n<< /Size " + (objetos.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
                Escrever(saida, tabela.ToString());
                return saida.ToArray();
            }
        }

        private static IEnumerable<string> Quebrar(string linha, int max)
        {
            while (linha.Length > max)
            {
                int corte = linha.LastIndexOf(' ', max);
                if (corte <= 0)
                    corte = max;
                yield return linha.Substring(0, corte);
                linha = linha.Substring(corte).TrimStart();
            }
            yield return linha;
        }

        private static string Escapar(string texto)
        {
            var sb = new StringBuilder();
            foreach (char c in texto)
            {
                if (c == '\\' || c == '(' || c == ')')
                    sb.Append('\\').Append(c);
                else if (c < ' ')
                    sb.Append(' ');
                else
                    sb.Append(c > 255 ? '?' : c);
            }
            return sb.ToString();
        }

        private static void Escrever(Stream saida, string texto)
        {
            var bytes = Latin1.GetBytes(texto);
            saida.Write(bytes, 0, bytes.Length);
        }
    }
}
