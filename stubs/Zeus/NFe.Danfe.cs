// Stand-in for the Zeus NF-e/CT-e library, which no registry here serves: the NF-e DANFE. The
// real one is a report engine; this plain stand-in writes a one-page PDF with the document's key
// data (key, number, emitter, recipient, date, value, protocol).
using DFe.Utils;
using NFe.Classes;
using NFe.Danfe.Base;

namespace NFe.Danfe.Base
{
    public class ConfiguracaoDanfeNfe
    {
        public byte[] Logomarca { get; set; }
        public bool DocumentoCancelado { get; set; }
        public string Desenvolvedor { get; set; }
        public bool QuebrarLinhasObservacao { get; set; }
    }
}

namespace NFe.Danfe.Fast
{
    public class DanfeFrNfe
    {
        private readonly nfeProc _proc;
        private readonly ConfiguracaoDanfeNfe _configuracao;

        public DanfeFrNfe(nfeProc proc, ConfiguracaoDanfeNfe configuracao, string arquivoRelatorio = "")
        {
            _proc = proc;
            _configuracao = configuracao;
        }

        public void ExportarPdf(string arquivo)
        {
            var inf = _proc.NFe?.infNFe;
            var prot = _proc.protNFe?.infProt;
            DocumentoAuxiliar.ExportarPdf(arquivo, "DANFE - Documento Auxiliar da Nota Fiscal Eletronica",
                _configuracao.DocumentoCancelado, _configuracao.Desenvolvedor,
                "Chave de acesso: " + (prot?.chNFe ?? inf?.Id?.Replace("NFe", "")),
                "Numero: " + inf?.ide?.nNF + "   Serie: " + inf?.ide?.serie + "   Modelo: " + inf?.ide?.mod,
                "Data de emissao: " + inf?.ide?.dhEmi.ToString("dd/MM/yyyy HH:mm:ss"),
                "Emitente: " + inf?.emit?.xNome + "   CNPJ/CPF: " + (inf?.emit?.CNPJ ?? inf?.emit?.CPF) + "   IE: " + inf?.emit?.IE,
                "Destinatario: " + inf?.dest?.xNome + "   CNPJ/CPF: " + (inf?.dest?.CNPJ ?? inf?.dest?.CPF),
                "Valor total da nota: " + inf?.total?.ICMSTot?.vNF.ToString("N2"),
                "Protocolo de autorizacao: " + prot?.nProt + " " + prot?.dhRecbto.ToString("dd/MM/yyyy HH:mm:ss"));
        }
    }
}
