// Stand-in for Microsoft ReportViewer's Microsoft.Reporting.WebForms (LocalReport, ReportDataSource,
// ReportViewer, Warning), which no registry here serves. The real one is a report engine; this
// plain stand-in renders a PDF that lists, for each data set the report definition (.rdlc) names,
// the rows of the data source of that name with the fields the definition lists.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Stubs.Shared;

namespace Microsoft.Reporting.WebForms
{
    public class ReportViewer
    {
        public LocalReport LocalReport { get; } = new LocalReport();
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public object Value { get; }
    }

    /// <summary>A rendering warning. The stand-in renders none.</summary>
    public class Warning
    {
    }

    public class LocalReport
    {
        private XmlDocument _definicao;

        public IList<ReportDataSource> DataSources { get; } = new List<ReportDataSource>();

        public void LoadReportDefinition(Stream report)
        {
            _definicao = new XmlDocument();
            _definicao.Load(report);
        }

        public byte[] Render(string format, string deviceInfo) =>
            Render(format, deviceInfo, out _, out _, out _, out _, out _);

        /// <summary>
        /// deviceInfo is ignored and warnings always come back empty in this stub, unlike the real
        /// LocalReport, which applies the device settings and reports rendering warnings.
        /// </summary>
        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding,
            out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            // Only PDF renders in this stub; the real LocalReport also renders Excel, Word and
            // image formats.
            if (!string.Equals(format, "PDF", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("This stand-in renders PDF only, not " + format + ".");
            if (_definicao == null)
                throw new InvalidOperationException("The report definition has not been specified.");

            var linhas = new List<string>();
            var descricao = Filhos(_definicao.DocumentElement, "Description").FirstOrDefault()?.InnerText;
            if (!string.IsNullOrEmpty(descricao))
                linhas.Add(descricao);
            // The report's designed layout is ignored here: each data set prints as its name with
            // a row count, a header of field names and one line per row, unlike the real engine,
            // which renders the designed body.
            foreach (var dataSet in Filhos(_definicao.DocumentElement, "DataSets").SelectMany(d => Filhos(d, "DataSet")))
            {
                var nome = dataSet.GetAttribute("Name");
                var fonte = DataSources.FirstOrDefault(d => d.Name == nome)
                    ?? throw new InvalidOperationException("A data source instance has not been supplied for the data source '" + nome + "'.");
                var campos = Filhos(dataSet, "Fields").SelectMany(f => Filhos(f, "Field"))
                    .Select(f => new { Nome = f.GetAttribute("Name"), Propriedade = Filhos(f, "DataField").FirstOrDefault()?.InnerText ?? f.GetAttribute("Name") })
                    .ToList();
                var linhasDados = ((IEnumerable)fonte.Value ?? new object[0]).Cast<object>().ToList();

                linhas.Add("");
                linhas.Add(nome + " (" + linhasDados.Count + ")");
                linhas.Add(string.Join(" | ", campos.Select(c => c.Nome)));
                foreach (var linha in linhasDados)
                    linhas.Add(string.Join(" | ", campos.Select(c => Convert.ToString(linha.GetType().GetProperty(c.Propriedade)?.GetValue(linha)))));
            }

            mimeType = "application/pdf";
            encoding = null;
            fileNameExtension = "pdf";
            streams = new string[0];
            warnings = new Warning[0];
            return PdfTexto.Gerar(linhas, 7, true);
        }

        private static IEnumerable<XmlElement> Filhos(XmlElement pai, string nome) =>
            pai.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == nome);
    }
}
