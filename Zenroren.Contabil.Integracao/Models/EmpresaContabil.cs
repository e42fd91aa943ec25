/*
 * Holds an accounting company's Id, Codigo, name and document as read by
 * EmpresaContabilRepository.
 */
using Zenroren.MDFe.Domain.ValueObjects.Documentos;

namespace Zenroren.Contabil.Integracao.Models
{
    public class EmpresaContabil
    {
        public EmpresaContabil(int id, int codigo, string nome, Documento documento)
        {
            Id = id;
            Codigo = codigo;
            Nome = nome;
            Documento = documento;
        }

        public int Id { get; set; }
        public int Codigo { get; set; }
        public string Nome { get; set; }
        public Documento Documento { get; set; }

        /// <summary>
        /// Joins name, formatted document and code, so Codigo 12 ends the text with "- 12".
        /// </summary>
        public override string ToString()
        {
            return $"{Nome} - {Documento.NumeroFormatado} - {Codigo}";
        }


    }
}
