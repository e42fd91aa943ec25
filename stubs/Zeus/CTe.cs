// Stand-in for the Zeus NF-e/CT-e library, which no registry here serves: the CT-e part (the
// processed CT-e classes, settings, XML helpers, the distribution service answered from the local
// folder that stands for the tax authority, see DFe.Utils.SefazLocal) and the DACTE, which is a
// plain stand-in writing a one-page PDF with the document's key data.
using System;
using System.Threading.Tasks;
using System.Xml.Serialization;
using CTe.Classes;
using CTe.Classes.Informacoes.Tipos;
using CTe.Classes.Protocolo;
using CTe.Classes.Servicos.Tipos;
using CTe.Dacte.Base;
using DFe.Classes;
using DFe.Classes.Entidades;
using DFe.Classes.Flags;
using DFe.Utils;

namespace CTe.Classes
{
    /// <summary>An authorised CT-e with its protocol.</summary>
    public class cteProc
    {
        [XmlAttribute] public string versao { get; set; }
        public CTe CTe { get; set; }
        public protCTe protCTe { get; set; }
    }

    public class CTe
    {
        public infCte infCte { get; set; }
    }

    public class infCte
    {
        [XmlAttribute] public string versao { get; set; }
        [XmlAttribute] public string Id { get; set; }
        public ide ide { get; set; }
        public emit emit { get; set; }
        public vPrest vPrest { get; set; }
    }

    public class ide
    {
        public ModeloDocumento mod { get; set; }
        public int serie { get; set; }
        public long nCT { get; set; }
        [XmlIgnore] public DateTimeOffset dhEmi { get; set; }
        [XmlElement("dhEmi")] public string ProxyDhEmi { get => DataHora.Escrever(dhEmi); set => dhEmi = DataHora.Ler(value); }
        public TipoAmbiente tpAmb { get; set; }
        public tpCTe tpCTe { get; set; }
    }

    public class emit
    {
        public string CNPJ { get; set; }
        public string IE { get; set; }
        public string xNome { get; set; }
    }

    /// <summary>Values of the service rendered.</summary>
    public class vPrest
    {
        public decimal vTPrest { get; set; }
    }

    /// <summary>The process-wide settings the CT-e services read.</summary>
    public class ConfiguracaoServico
    {
        public static ConfiguracaoServico Instancia { get; } = new ConfiguracaoServico();

        public tpEmis TipoEmissao { get; set; }
        public versao VersaoLayout { get; set; }
        public ConfiguracaoCertificado ConfiguracaoCertificado { get; set; } = new ConfiguracaoCertificado();
        public int TimeOut { get; set; }
        public Estado cUF { get; set; }
        public TipoAmbiente tpAmb { get; set; }
        public string DiretorioSchemas { get; set; }
        public bool IsSalvarXml { get; set; }
        public string DiretorioSalvarXml { get; set; }
    }
}

namespace CTe.Classes.Informacoes.Tipos
{
    public enum tpEmis
    {
        teNormal = 1
    }

    public enum tpCTe
    {
        [XmlEnum("0")] cteNormal = 0,
        [XmlEnum("1")] cteComplementar = 1,
        [XmlEnum("2")] cteAnulacao = 2,
        [XmlEnum("3")] cteSubstituto = 3
    }
}

namespace CTe.Classes.Servicos.Tipos
{
    public enum versao
    {
        ve400
    }
}

namespace CTe.Classes.Protocolo
{
    public class protCTe
    {
        [XmlAttribute] public string versao { get; set; }
        public infProt infProt { get; set; }
    }

    public class infProt
    {
        public TipoAmbiente tpAmb { get; set; }
        public string chCTe { get; set; }
        [XmlIgnore] public DateTimeOffset dhRecbto { get; set; }
        [XmlElement("dhRecbto")] public string ProxyDhRecbto { get => DataHora.Escrever(dhRecbto); set => dhRecbto = DataHora.Ler(value); }
        public string nProt { get; set; }
        public int cStat { get; set; }
        public string xMotivo { get; set; }
    }
}

namespace CTe.Utils.CTe
{
    public static class ExtCteProc
    {
        public static string ObterXmlString(this cteProc cteProc) => FuncoesXml.ClasseParaXmlString(cteProc);

        public static void SalvarArquivoXml(this cteProc cteProc, string arquivo) => FuncoesXml.ClasseParaArquivoXml(cteProc, arquivo);
    }

    public static class ExtCTe
    {
        /// <summary>The 44-digit access key, taken from the Id "CTe" + key.</summary>
        public static string Chave(this global::CTe.Classes.CTe cte) => cte.infCte.Id.Substring(3);
    }
}

namespace CTe.Servicos.DistribuicaoDFe
{
    /// <summary>One document of a distribution batch: its NSU and its gzipped XML.</summary>
    public class loteDistDFeInt
    {
        public long NSU { get; set; }
        public byte[] XmlNfe { get; set; }
    }

    public class retDistDFeInt : RetornoDistribuicaoDFe<loteDistDFeInt>
    {
    }

    public class RetornoCteDistDFeInt
    {
        public retDistDFeInt Retorno { get; set; }
    }

    public class ServicoCTeDistribuicaoDFe
    {
        /// <summary>
        /// Distribution of the CT-e of interest to documento (CNPJ or CPF): with nSU other than 0
        /// that NSU's document, else the next batch after ultNSU.
        /// </summary>
        public Task<RetornoCteDistDFeInt> CTeDistDFeInteresseAsync(string ufAutor, string documento, string ultNSU = "0", string nSU = "0", ConfiguracaoServico configuracaoServico = null)
        {
            return Task.Run(() =>
            {
                var lote = SefazLocal.Lote(SefazLocal.Documentos(documento, FuncoesXml.NamespaceCTe), ultNSU, nSU, out var ultimo, out var maximo);
                var retorno = new retDistDFeInt();
                retorno.Preencher(lote, ultimo, maximo, d => new loteDistDFeInt { NSU = d.NSU, XmlNfe = Compressao.Zip(d.Raiz.OuterXml) });
                return new RetornoCteDistDFeInt { Retorno = retorno };
            });
        }
    }
}

namespace CTe.Dacte.Base
{
    public class ConfiguracaoDacte
    {
        public byte[] Logomarca { get; set; }
        public bool DocumentoCancelado { get; set; }
        public string Desenvolvedor { get; set; }
        public bool QuebrarLinhasObservacao { get; set; }
    }
}

namespace CTe.Dacte.Fast
{
    /// <summary>The DACTE. The real one is a report engine; this one writes a plain PDF.</summary>
    public class DacteFrCte
    {
        private readonly cteProc _proc;
        private readonly ConfiguracaoDacte _configuracao;

        public DacteFrCte(cteProc proc, ConfiguracaoDacte configuracao, string arquivoRelatorio = "")
        {
            _proc = proc;
            _configuracao = configuracao;
        }

        public void ExportarPdf(string arquivo)
        {
            var inf = _proc.CTe?.infCte;
            var prot = _proc.protCTe?.infProt;
            DocumentoAuxiliar.ExportarPdf(arquivo, "DACTE - Documento Auxiliar do Conhecimento de Transporte Eletronico",
                _configuracao.DocumentoCancelado, _configuracao.Desenvolvedor,
                "Chave de acesso: " + (prot?.chCTe ?? inf?.Id?.Replace("CTe", "")),
                "Numero: " + inf?.ide?.nCT + "   Serie: " + inf?.ide?.serie + "   Modelo: " + inf?.ide?.mod,
                "Data de emissao: " + inf?.ide?.dhEmi.ToString("dd/MM/yyyy HH:mm:ss"),
                "Emitente: " + inf?.emit?.xNome + "   CNPJ: " + inf?.emit?.CNPJ + "   IE: " + inf?.emit?.IE,
                "Valor total da prestacao: " + inf?.vPrest?.vTPrest.ToString("N2"),
                "Protocolo de autorizacao: " + prot?.nProt + " " + prot?.dhRecbto.ToString("dd/MM/yyyy HH:mm:ss"));
        }
    }
}
