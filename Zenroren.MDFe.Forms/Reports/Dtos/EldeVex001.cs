/*
 * Holds one row of report data in settable properties, with dates kept as preformatted strings and
 * only the amount typed as a number. Instances are filled either through the full constructor or
 * property by property after the empty constructor.
 */
namespace Zenroren.MDFe.Forms.Reports.Dtos
{
    internal class EldeVex001
    {
        /// <summary>
        /// Lets callers or data-binding code create an empty row and set properties one at a time.
        /// </summary>
        public EldeVex001()
        {

        }

        /// <summary>
        /// Copies each argument into its property in order; the last parameter, situacaoDocumento,
        /// is stored in StatusDocumento.
        /// </summary>
        public EldeVex001(string cnpjSolicitante, string cnpj,
            string razaoSocial, string dataInicio, string dataFim,
            string emitente, string nrDocumento, string dataEmissao,
            decimal valor, string nSU, string chave, string situacaoDocumento)
        {
            CnpjSolicitante = cnpjSolicitante;
            Cnpj = cnpj;
            RazaoSocial = razaoSocial;
            DataInicio = dataInicio;
            DataFim = dataFim;
            Emitente = emitente;
            NrDocumento = nrDocumento;
            DataEmissao = dataEmissao;
            Valor = valor;
            NSU = nSU;
            Chave = chave;
            StatusDocumento = situacaoDocumento;

        }

        public string CnpjSolicitante { get; set; }
        public string Cnpj { get; set; }
        public string RazaoSocial { get; set; }
        public string DataInicio { get; set; }
        public string DataFim { get; set; }
        public string Emitente { get; set; }
        public string NrDocumento { get; set; }
        public string DataEmissao { get; set; }
        /// <summary>
        /// Only numeric field, so the report can total or format the amount itself rather than
        /// receiving a preformatted string.
        /// </summary>
        public decimal Valor { get; set; }
        public string NSU { get; set; }
        public string Chave { get; set; }
        public string StatusDocumento { get; set; }

    }
}
