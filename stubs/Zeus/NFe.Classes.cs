// Stand-in for the Zeus NF-e/CT-e library, which no registry here serves: the NF-e classes the
// program reads (processed NF-e, summaries, events, distribution answer), with the elements of the
// portal's layout they carry, read and written by DFe.Utils.FuncoesXml.
using System;
using System.Collections.Generic;
using System.Net;
using System.Xml.Serialization;
using DFe.Classes;
using DFe.Classes.Entidades;
using DFe.Classes.Flags;
using DFe.Utils;
using NFe.Classes.Informacoes;
using NFe.Classes.Informacoes.Identificacao;
using NFe.Classes.Informacoes.Identificacao.Tipos;
using NFe.Classes.Informacoes.Total;
using NFe.Classes.Servicos.ConsultaProtocolo;
using NFe.Classes.Servicos.Evento;
using NFe.Classes.Servicos.Tipos;

namespace NFe.Classes
{
    /// <summary>An authorised NF-e with its protocol.</summary>
    public class nfeProc
    {
        [XmlAttribute] public string versao { get; set; }
        public NFe NFe { get; set; }
        public protNFe protNFe { get; set; }
    }

    public class NFe
    {
        public infNFe infNFe { get; set; }
    }
}

namespace NFe.Classes.Informacoes
{
    /// <summary>
    /// Holds only the elements listed here, and XmlSerializer skips unknown elements on reading, so
    /// a full NF-e read and saved again comes out reduced; the real library's class maps the whole
    /// layout.
    /// </summary>
    public class infNFe
    {
        [XmlAttribute] public string versao { get; set; }
        [XmlAttribute] public string Id { get; set; }
        public ide ide { get; set; }
        public emit emit { get; set; }
        public dest dest { get; set; }
        [XmlElement("autXML")] public List<autXML> autXML { get; set; } = new List<autXML>();
        public total total { get; set; }
        public transp transp { get; set; }
    }

    public class emit
    {
        public string CNPJ { get; set; }
        public string CPF { get; set; }
        public string xNome { get; set; }
        public string IE { get; set; }
    }

    public class dest
    {
        public string CNPJ { get; set; }
        public string CPF { get; set; }
        public string xNome { get; set; }
    }

    /// <summary>Someone the emitter authorised to download the XML.</summary>
    public class autXML
    {
        public string CNPJ { get; set; }
        public string CPF { get; set; }
    }

    public class transp
    {
        public transporta transporta { get; set; }
    }

    public class transporta
    {
        public string CNPJ { get; set; }
        public string CPF { get; set; }
        public string xNome { get; set; }
    }
}

namespace NFe.Classes.Informacoes.Identificacao
{
    public class ide
    {
        public ModeloDocumento mod { get; set; }
        public int serie { get; set; }
        public long nNF { get; set; }
        [XmlIgnore] public DateTimeOffset dhEmi { get; set; }
        [XmlElement("dhEmi")] public string ProxyDhEmi { get => DataHora.Escrever(dhEmi); set => dhEmi = DataHora.Ler(value); }
        /// <summary>Operation type, 0 entry and 1 exit.</summary>
        [XmlIgnore] public TipoNFe tpNF { get; set; }
        [XmlElement("tpNF")] public int ProxyTpNF { get => (int)tpNF; set => tpNF = (TipoNFe)value; }
        /// <summary>Emission type; a code the enum does not name is kept as its number.</summary>
        [XmlIgnore] public TipoEmissao tpEmis { get; set; }
        /// <summary>
        /// The enum here names only teNormal, unlike the real library, which names the other
        /// emission types too; through this int, any other code is still read and written as its
        /// number.
        /// </summary>
        [XmlElement("tpEmis")] public int ProxyTpEmis { get => (int)tpEmis; set => tpEmis = (TipoEmissao)value; }
        public TipoAmbiente tpAmb { get; set; }
    }
}

namespace NFe.Classes.Informacoes.Identificacao.Tipos
{
    public enum TipoEmissao
    {
        teNormal = 1
    }

    public enum TipoNFe
    {
        tnEntrada = 0,
        tnSaida = 1
    }
}

namespace NFe.Classes.Informacoes.Total
{
    public class total
    {
        public ICMSTot ICMSTot { get; set; }
    }

    public class ICMSTot
    {
        public decimal vNF { get; set; }
    }
}

namespace NFe.Classes.Servicos.ConsultaProtocolo
{
    /// <summary>The authority's protocol of an NF-e.</summary>
    public class protNFe
    {
        [XmlAttribute] public string versao { get; set; }
        public infProt infProt { get; set; }
    }

    public class infProt
    {
        public TipoAmbiente tpAmb { get; set; }
        public string chNFe { get; set; }
        [XmlIgnore] public DateTimeOffset dhRecbto { get; set; }
        [XmlElement("dhRecbto")] public string ProxyDhRecbto { get => DataHora.Escrever(dhRecbto); set => dhRecbto = DataHora.Ler(value); }
        public string nProt { get; set; }
        public int cStat { get; set; }
        public string xMotivo { get; set; }
    }
}

namespace NFe.Classes.Servicos.Tipos
{
    /// <summary>Event types, valued by their layout code.</summary>
    public enum NFeTipoEvento
    {
        TeNfeCartaCorrecao = 110110,
        TeNfeCancelamento = 110111,
        TeNfeCancelamentoSubstituicao = 110112,
        TeNfceEpec = 110140,
        TeMdConfirmacaoDaOperacao = 210200,
        TeMdCienciaDaOperacao = 210210,
        TeMdDesconhecimentoDaOperacao = 210220,
        TeMdOperacaoNaoRealizada = 210240
    }

    public enum VersaoServico
    {
        Versao100,
        Versao300,
        Versao310,
        Versao400
    }
}

namespace NFe.Classes.Servicos.Evento
{
    /// <summary>An event with the authority's answer, as the store distributes it.</summary>
    public class procEventoNFe
    {
        public retEvento retEvento { get; set; }
    }

    public class retEvento
    {
        public infEventoRet infEvento { get; set; }
    }

    public class infEventoRet
    {
        public int cStat { get; set; }
        public string chNFe { get; set; }
        /// <summary>Event type; a code the enum does not name is kept as its number.</summary>
        [XmlIgnore] public NFeTipoEvento tpEvento { get; set; }
        [XmlElement("tpEvento")] public int ProxyTpEvento { get => (int)tpEvento; set => tpEvento = (NFeTipoEvento)value; }
        public string xEvento { get; set; }
        [XmlIgnore] public DateTimeOffset dhRegEvento { get; set; }
        [XmlElement("dhRegEvento")] public string ProxyDhRegEvento { get => DataHora.Escrever(dhRegEvento); set => dhRegEvento = DataHora.Ler(value); }
        public string nProt { get; set; }
    }

    /// <summary>The answer to a batch of events: one retEvento per event sent.</summary>
    public class retEnvEvento
    {
        [XmlElement("retEvento")] public List<retEvento> retEvento { get; set; } = new List<retEvento>();
    }
}

namespace NFe.Classes.Servicos.DistribuicaoDFe
{
    /// <summary>Summary of an NF-e issued to the recipient.</summary>
    public class resNFe
    {
        public string chNFe { get; set; }
        public string xNome { get; set; }
        public string IE { get; set; }
        [XmlIgnore] public DateTimeOffset dhEmi { get; set; }
        [XmlElement("dhEmi")] public string ProxyDhEmi { get => DataHora.Escrever(dhEmi); set => dhEmi = DataHora.Ler(value); }
        public decimal vNF { get; set; }
        /// <summary>1 authorised, 2 denied, 3 cancelled.</summary>
        public int cSitNFe { get; set; }
    }

    /// <summary>Summary of an event on an NF-e of the recipient.</summary>
    public class resEvento
    {
        public string chNFe { get; set; }
        [XmlIgnore] public DateTimeOffset dhEvento { get; set; }
        [XmlElement("dhEvento")] public string ProxyDhEvento { get => DataHora.Escrever(dhEvento); set => dhEvento = DataHora.Ler(value); }
        public string tpEvento { get; set; }
        public string xEvento { get; set; }
        public string nProt { get; set; }
    }

    /// <summary>One document of a distribution batch, read into the class of its kind.</summary>
    public class loteDistDFeInt
    {
        public long NSU { get; set; }
        public nfeProc NfeProc { get; set; }
        public resNFe ResNFe { get; set; }
        public procEventoNFe ProcEventoNFe { get; set; }
        public resEvento ResEvento { get; set; }
    }

    public class retDistDFeInt : RetornoDistribuicaoDFe<loteDistDFeInt>
    {
    }
}

namespace NFe.Utils
{
    /// <summary>The process-wide settings the NF-e services read.</summary>
    public class ConfiguracaoServico
    {
        public static ConfiguracaoServico Instancia { get; } = new ConfiguracaoServico();

        public ConfiguracaoCertificado Certificado { get; set; } = new ConfiguracaoCertificado();
        public bool RemoverAcentos { get; set; }
        public TipoAmbiente tpAmb { get; set; }
        public Estado cUF { get; set; }
        public ModeloDocumento ModeloDocumento { get; set; }
        public TipoEmissao tpEmis { get; set; }
        public int TimeOut { get; set; }
        public SecurityProtocolType ProtocoloDeSeguranca { get; set; }
        public VersaoServico VersaoRecepcaoEventoManifestacaoDestinatario { get; set; }
        public VersaoServico VersaoLayout { get; set; }
        public VersaoServico VersaoRecepcaoEventoCceCancelamento { get; set; }
        public VersaoServico VersaoRecepcaoEventoEpec { get; set; }
        public VersaoServico VersaoNfeRecepcao { get; set; }
        public VersaoServico VersaoNfeRetRecepcao { get; set; }
        public VersaoServico VersaoNfeConsultaCadastro { get; set; }
        public VersaoServico VersaoNfeInutilizacao { get; set; }
        public VersaoServico VersaoNfeConsultaProtocolo { get; set; }
        public VersaoServico VersaoNfeStatusServico { get; set; }
        public VersaoServico VersaoNFeAutorizacao { get; set; }
        public VersaoServico VersaoNFeRetAutorizacao { get; set; }
        public VersaoServico VersaoNFeDistribuicaoDFe { get; set; }
        public VersaoServico VersaoNfeConsultaDest { get; set; }
        public VersaoServico VersaoNfeDownloadNF { get; set; }
        public VersaoServico VersaoNfceAministracaoCSC { get; set; }
        public string DiretorioSchemas { get; set; }
        public bool SalvarXmlServicos { get; set; }
        public string DiretorioSalvarXml { get; set; }
    }
}
