// Stand-in for the Zeus NF-e/CT-e library, which no registry here serves: the NF-e web services
// the program calls, answered from the local folder that stands for the tax authority (see
// DFe.Utils.SefazLocal) instead of the authority's servers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using DFe.Utils;
using NFe.Classes;
using NFe.Classes.Servicos.DistribuicaoDFe;
using NFe.Classes.Servicos.Evento;
using NFe.Classes.Servicos.Tipos;
using NFe.Servicos.Retorno;
using NFe.Utils;

namespace NFe.Servicos.Retorno
{
    public class RetornoNfeDistDFeInt
    {
        public retDistDFeInt Retorno { get; set; }
    }

    public class RetornoRecepcaoEvento
    {
        public retEnvEvento Retorno { get; set; }
    }
}

namespace NFe.Servicos
{
    public class ServicosNFe
    {
        private static long _ultimoProtocolo;

        public ServicosNFe(ConfiguracaoServico cfg, X509Certificate2 certificado = null)
        {
        }

        /// <summary>
        /// Distribution of the documents of interest to documento (CNPJ or CPF): with chNFe that
        /// key's nfeProc; with nSU other than 0 that NSU's document; else the next batch after
        /// ultNSU.
        /// </summary>
        public RetornoNfeDistDFeInt NfeDistDFeInteresse(string ufAutor, string documento, string ultNSU = "0", string nSU = "0", string chNFE = "")
        {
            var documentos = SefazLocal.Documentos(documento, FuncoesXml.NamespaceNFe);
            List<DocumentoSefaz> lote;
            long ultimo, maximo;
            if (!string.IsNullOrEmpty(chNFE))
            {
                maximo = documentos.Count == 0 ? 0 : documentos.Max(d => d.NSU);
                lote = documentos.Where(d => d.Raiz.LocalName == "nfeProc"
                    && LerClasse<nfeProc>(d)?.protNFe?.infProt?.chNFe == chNFE).Take(1).ToList();
                long.TryParse(ultNSU, out ultimo);
            }
            else
                lote = SefazLocal.Lote(documentos, ultNSU, nSU, out ultimo, out maximo);

            var retorno = new retDistDFeInt();
            retorno.Preencher(lote, ultimo, maximo, d => new loteDistDFeInt
            {
                NSU = d.NSU,
                NfeProc = d.Raiz.LocalName == "nfeProc" ? LerClasse<nfeProc>(d) : null,
                ResNFe = d.Raiz.LocalName == "resNFe" ? LerClasse<resNFe>(d) : null,
                ProcEventoNFe = d.Raiz.LocalName == "procEventoNFe" ? LerClasse<procEventoNFe>(d) : null,
                ResEvento = d.Raiz.LocalName == "resEvento" ? LerClasse<resEvento>(d) : null
            });
            return new RetornoNfeDistDFeInt { Retorno = retorno };
        }

        /// <summary>
        /// The recipient's manifestation on an NF-e: registered, with a protocol number and time,
        /// when chave is a 44-digit key whose check digit is right; refused (236) otherwise.
        /// </summary>
        public RetornoRecepcaoEvento RecepcaoEventoManifestacaoDestinatario(int idlote, int sequenciaEvento, string chave, NFeTipoEvento nFeTipoEvento, string cpfCnpj, string justificativa = null, DateTimeOffset? dataHoraEvento = null)
        {
            var chaveValida = ChaveValida(chave);
            var agora = DateTimeOffset.Now;
            var infEvento = new infEventoRet
            {
                chNFe = chave,
                tpEvento = nFeTipoEvento,
                xEvento = Descricao(nFeTipoEvento),
                cStat = chaveValida ? 135 : 236
            };
            if (chaveValida)
            {
                infEvento.dhRegEvento = agora;
                // 1 + national environment (91) + year + a sequence unique in this process.
                var sequencia = Interlocked.Increment(ref _ultimoProtocolo) + agora.ToUnixTimeMilliseconds() % 1000000000;
                infEvento.nProt = "191" + agora.ToString("yy") + sequencia.ToString("D10");
            }

            return new RetornoRecepcaoEvento
            {
                Retorno = new retEnvEvento { retEvento = new List<retEvento> { new retEvento { infEvento = infEvento } } }
            };
        }

        private static T LerClasse<T>(DocumentoSefaz documento) where T : class =>
            FuncoesXml.XmlStringParaClasse<T>(documento.Raiz.OuterXml);

        private static bool ChaveValida(string chave)
        {
            if (chave == null || chave.Length != 44 || !chave.All(char.IsDigit))
                return false;
            // Modulo 11 over the first 43 digits, weights 2 to 9 from the right.
            int soma = 0, peso = 2;
            for (int i = 42; i >= 0; i--)
            {
                soma += (chave[i] - '0') * peso;
                peso = peso == 9 ? 2 : peso + 1;
            }
            int resto = soma % 11;
            int digito = resto < 2 ? 0 : 11 - resto;
            return chave[43] - '0' == digito;
        }

        private static string Descricao(NFeTipoEvento tipo)
        {
            switch (tipo)
            {
                case NFeTipoEvento.TeMdConfirmacaoDaOperacao: return "Confirmacao da Operacao";
                case NFeTipoEvento.TeMdCienciaDaOperacao: return "Ciencia da Operacao";
                case NFeTipoEvento.TeMdDesconhecimentoDaOperacao: return "Desconhecimento da Operacao";
                case NFeTipoEvento.TeMdOperacaoNaoRealizada: return "Operacao nao Realizada";
                default: return ((int)tipo).ToString();
            }
        }
    }
}
