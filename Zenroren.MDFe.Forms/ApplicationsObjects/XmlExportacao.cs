/*
 * Writes the XML of NfeResumida or CteResumido items to files in a per-type, per-period folder and
 * then opens that folder. The runtime type of the sequence picks the branch. The folder is emptied
 * first, so each export replaces the previous one for the same period. Items without XML are
 * skipped, and a sequence of any other type writes nothing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Zenroren.MDFe.Domain.Models;

namespace Zenroren.MDFe.Forms.ApplicationsObjects
{
    public class XmlExportacao
    {
        public static void ExportarXml(IEnumerable<object> objetos, string caminhoParaSalvar, string strPeriodo)
        {
            // The check uses the type of the sequence itself, not its elements. Covariance lets a
            // List<NfeResumida> match, but a List<object> that holds such items matches neither
            // branch.
            if (objetos is IEnumerable<NfeResumida>)
            {
                var diretorioDesteCaminho = Path.Combine(caminhoParaSalvar, "Nfe", strPeriodo);
                LimparOuCriarDiretorio(diretorioDesteCaminho);
                
                foreach (NfeResumida nfeResumida in objetos)
                {
                    if (nfeResumida.Xml == null)
                        continue;
                    
                    // The file name is "Nfe" plus the key, so when two items share a key the later
                    // one overwrites the earlier.
                    var nomeArquivo = "Nfe" + nfeResumida.ChaveNfe.Chave + ".xml";
                    SalvarFisicamenteArquivo(Path.Combine(diretorioDesteCaminho, nomeArquivo), nfeResumida.Xml.Xml);
                }

                ArquivoVisualizar.Visualizar(diretorioDesteCaminho);
            }
            else if (objetos is IEnumerable<CteResumido>)
            {
                var diretorioDesteCaminho = Path.Combine(caminhoParaSalvar, "Cte", strPeriodo);
                LimparOuCriarDiretorio(diretorioDesteCaminho);

                foreach (CteResumido cteResumido in objetos)
                {
                    if (cteResumido.Xml == null)
                        continue;

                    var nomeArquivo = "Cte" + cteResumido.ChaveCte.Chave + ".xml";
                    SalvarFisicamenteArquivo(Path.Combine(diretorioDesteCaminho, nomeArquivo), cteResumido.Xml.Xml);
                }

                ArquivoVisualizar.Visualizar(diretorioDesteCaminho);
            }
        }
        
        /// <summary>
        /// Rethrows a plain Exception whose message is the full text of the original, stack trace
        /// included. The original exception type is lost.
        /// </summary>
        private static void SalvarFisicamenteArquivo(string caminhoNomeArquivo, string xmlTexto)
        {
            try
            {
                File.WriteAllText(caminhoNomeArquivo, xmlTexto);
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
        
        /// <summary>
        /// The directory is deleted recursively with its contents. After that the second check is
        /// always true, so the folder is always recreated empty.
        /// </summary>
        private static void LimparOuCriarDiretorio(string caminho)
        {
            if (Directory.Exists(caminho))
                Directory.Delete(caminho, true);
        
            if (!Directory.Exists(caminho))
                Directory.CreateDirectory(caminho);
        }
    }
}
