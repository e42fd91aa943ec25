/*
 * Carries one company, an email address, a collection of NfeResumida records, and a month and year
 * together; the constructor just copies the five values into settable properties.
 */
using Zenroren.MDFe.Domain.Models;
using System.Collections.Generic;

namespace Zenroren.MDFe.Domain.DTOs
{
    public class ArquivoXmlEmpresa
    {
        public ArquivoXmlEmpresa(Empresa empresa, string email, ICollection<NfeResumida> nfes, int mes, int ano)
        {
            Empresa = empresa;
            Email = email;
            Nfes = nfes;
            Mes = mes;
            Ano = ano;
        }

        public Empresa Empresa { get; set; }
        public string Email { get; set; }
        public ICollection<NfeResumida> Nfes { get; set; }
        public int Mes { get; set; }
        public int Ano { get; set; }
    }
}
