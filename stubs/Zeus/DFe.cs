// Stand-in for the Zeus NF-e/CT-e library, which no registry here serves: the shared DFe part
// (flags, states, certificate settings, XML and gzip helpers) and the local folder that stands
// for the tax authority's document store.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using DFe.Classes.Flags;
using DFe.Utils;
using Stubs.Shared;

namespace DFe.Classes.Flags
{
    public enum TipoAmbiente
    {
        [XmlEnum("1")] Producao = 1,
        [XmlEnum("2")] Homologacao = 2
    }

    /// <summary>The fiscal document model, valued by its layout code (NF-e is 55).</summary>
    public enum ModeloDocumento
    {
        [XmlEnum("55")] NFe = 55,
        [XmlEnum("57")] CTe = 57,
        [XmlEnum("58")] MDFe = 58
    }
}

namespace DFe.Classes
{
    /// <summary>The distribution answer shared by NF-e and CT-e, filled from the local store.</summary>
    public abstract class RetornoDistribuicaoDFe<TLote>
    {
        public string xMotivo { get; set; }
        public long ultNSU { get; set; }
        public long maxNSU { get; set; }
        /// <summary>Null when no document was found.</summary>
        public TLote[] loteDistDFeInt { get; set; }

        internal void Preencher(List<DocumentoSefaz> lote, long ultimo, long maximo, Func<DocumentoSefaz, TLote> item)
        {
            xMotivo = lote.Count > 0 ? "Documento(s) localizado(s)" : "Nenhum documento localizado";
            ultNSU = ultimo;
            maxNSU = maximo;
            loteDistDFeInt = lote.Count == 0 ? null : lote.Select(item).ToArray();
        }
    }
}

namespace DFe.Classes.Entidades
{
    /// <summary>Brazilian states by their IBGE code; AN is the national environment.</summary>
    public enum Estado
    {
        RO = 11, AC = 12, AM = 13, RR = 14, PA = 15, AP = 16, TO = 17,
        MA = 21, PI = 22, CE = 23, RN = 24, PB = 25, PE = 26, AL = 27, SE = 28, BA = 29,
        MG = 31, ES = 32, RJ = 33, SP = 35, PR = 41, SC = 42, RS = 43,
        MS = 50, MT = 51, GO = 52, DF = 53, AN = 91, EX = 99
    }
}

namespace DFe.Utils
{
    public enum TipoCertificado
    {
        A1,
        A1Repositorio,
        A1Arquivo,
        A3DentroDoSistema
    }

    /// <summary>Which certificate signs the requests. The stand-in services use no certificate.</summary>
    public class ConfiguracaoCertificado
    {
        public TipoCertificado TipoCertificado { get; set; }
        public string Serial { get; set; }
        public string Arquivo { get; set; }
        public string Senha { get; set; }
        public bool ManterDadosEmCache { get; set; }
    }

    /// <summary>
    /// XML to class and back with XmlSerializer. CT-e classes (namespace CTe.*) live in the portal's
    /// CT-e namespace, all others in the NF-e one.
    /// </summary>
    public static class FuncoesXml
    {
        public const string NamespaceNFe = "http://www.portalfiscal.inf.br/nfe";
        public const string NamespaceCTe = "http://www.portalfiscal.inf.br/cte";

        public static T XmlStringParaClasse<T>(string xml) where T : class
        {
            using (var leitor = new StringReader(xml))
                return (T)Serializador(typeof(T)).Deserialize(leitor);
        }

        public static T ArquivoXmlParaClasse<T>(string arquivo) where T : class
        {
            if (!File.Exists(arquivo))
                throw new FileNotFoundException("Arquivo " + arquivo + " não encontrado!", arquivo);
            return XmlStringParaClasse<T>(File.ReadAllText(arquivo));
        }

        public static string ClasseParaXmlString<T>(T objeto)
        {
            var namespaces = new XmlSerializerNamespaces();
            namespaces.Add("", NamespaceDe(typeof(T)));
            var texto = new StringWriter();
            using (var escritor = XmlWriter.Create(texto, new XmlWriterSettings { OmitXmlDeclaration = true }))
                Serializador(typeof(T)).Serialize(escritor, objeto, namespaces);
            return texto.ToString();
        }

        public static void ClasseParaArquivoXml<T>(T objeto, string arquivo)
        {
            File.WriteAllText(arquivo, ClasseParaXmlString(objeto));
        }

        internal static string NamespaceDe(Type tipo) =>
            tipo.Namespace != null && tipo.Namespace.StartsWith("CTe") ? NamespaceCTe : NamespaceNFe;

        private static XmlSerializer Serializador(Type tipo) => new XmlSerializer(tipo, NamespaceDe(tipo));
    }

    public static class Compressao
    {
        /// <summary>Un-gzips a document as the distribution service delivers it (UTF-8 XML).</summary>
        public static string Unzip(byte[] gzip)
        {
            using (var entrada = new GZipStream(new MemoryStream(gzip), CompressionMode.Decompress))
            using (var leitor = new StreamReader(entrada, Encoding.UTF8))
                return leitor.ReadToEnd();
        }

        internal static byte[] Zip(string texto)
        {
            var saida = new MemoryStream();
            using (var gzip = new GZipStream(saida, CompressionMode.Compress))
            {
                var bytes = Encoding.UTF8.GetBytes(texto);
                gzip.Write(bytes, 0, bytes.Length);
            }
            return saida.ToArray();
        }
    }

    /// <summary>Date-times as the layouts write them, e.g. 2024-03-05T10:20:30-03:00.</summary>
    internal static class DataHora
    {
        public static string Escrever(DateTimeOffset valor) => valor.ToString("yyyy-MM-ddTHH:mm:sszzz", CultureInfo.InvariantCulture);
        public static DateTimeOffset Ler(string valor) => DateTimeOffset.Parse(valor, CultureInfo.InvariantCulture);
    }

    /// <summary>One document of the store: its NSU and root element.</summary>
    internal class DocumentoSefaz
    {
        public long NSU;
        public XmlElement Raiz;
    }

    /// <summary>
    /// The local folder standing for the tax authority's document store: the folder SefazLocal
    /// beside the program, where one folder per recipient CNPJ/CPF holds one XML file per document,
    /// named by its 15-digit NSU (000000000000001.xml).
    /// </summary>
    internal static class SefazLocal
    {
        public const int DocumentosPorLote = 50;

        public static string Raiz => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SefazLocal");

        /// <summary>The recipient's documents of one portal namespace (NF-e or CT-e), in NSU order.</summary>
        public static List<DocumentoSefaz> Documentos(string documentoDestinatario, string namespacePortal)
        {
            var pasta = Path.Combine(Raiz, documentoDestinatario ?? "");
            if (!Directory.Exists(pasta))
                return new List<DocumentoSefaz>();

            var documentos = new List<DocumentoSefaz>();
            foreach (var arquivo in Directory.GetFiles(pasta, "*.xml"))
            {
                var nome = Path.GetFileNameWithoutExtension(arquivo);
                if (nome.Length != 15 || !nome.All(char.IsDigit))
                    continue;
                var xml = new XmlDocument();
                xml.Load(arquivo);
                if (xml.DocumentElement.NamespaceURI == namespacePortal)
                    documentos.Add(new DocumentoSefaz { NSU = long.Parse(nome), Raiz = xml.DocumentElement });
            }
            return documentos.OrderBy(d => d.NSU).ToList();
        }

        /// <summary>
        /// The answer to a distribution request: with nSU other than 0 only that document, else the
        /// documents after ultNSU, at most one batch. ultNSU is the last NSU answered (the one
        /// asked when nothing follows it), maxNSU the highest in the store.
        /// </summary>
        public static List<DocumentoSefaz> Lote(List<DocumentoSefaz> documentos, string ultNSU, string nSU, out long ultimo, out long maximo)
        {
            long.TryParse(ultNSU, out var depoisDe);
            long.TryParse(nSU, out var apenas);
            maximo = documentos.Count == 0 ? 0 : documentos.Max(d => d.NSU);
            var lote = apenas != 0
                ? documentos.Where(d => d.NSU == apenas).ToList()
                : documentos.Where(d => d.NSU > depoisDe).Take(DocumentosPorLote).ToList();
            ultimo = lote.Count > 0 ? lote.Last().NSU : Math.Max(depoisDe, apenas);
            return lote;
        }
    }

    /// <summary>
    /// The DANFE/DACTE stand-in's page: title, the document's key data, the developer's line.
    /// </summary>
    internal static class DocumentoAuxiliar
    {
        public static void ExportarPdf(string arquivo, string titulo, bool cancelado, string desenvolvedor, params string[] dados)
        {
            var linhas = new List<string> { titulo, cancelado ? "DOCUMENTO CANCELADO" : "", "" };
            linhas.AddRange(dados);
            linhas.Add("");
            linhas.Add(desenvolvedor);
            File.WriteAllBytes(arquivo, PdfTexto.Gerar(linhas));
        }
    }
}
