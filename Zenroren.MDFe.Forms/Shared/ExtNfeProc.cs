using DFe.Utils;
using NFe.Classes;

namespace Zenroren.Contabil.Integracao.Forms.Shared.ExtNfeProc
{
    /// <summary>
    /// XML of an authorized NF-e (nfeProc) as text and as a file.
    /// </summary>
    public static class ExtNfeProc
    {
        public static string ObterXmlString(nfeProc nfeProc)
        {
            return FuncoesXml.ClasseParaXmlString(nfeProc);
        }

        public static void SalvarArquivoXml(nfeProc nfeProc, string arquivoXml)
        {
            FuncoesXml.ClasseParaArquivoXml(nfeProc, arquivoXml);
        }
    }
}
