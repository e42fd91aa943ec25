/*
 * Registration record whose expiry date is derived from its stored number.
 */
using Flunt.Validations;
using ClProtecaoZenroren;
using Zenroren.MDFe.Domain.DataObjects;
using Zenroren.MDFe.Domain.Interfaces;
using System;

namespace Zenroren.MDFe.Domain.Models
{
    public class Registro : Entity, IValidatable, IAggregateRoot
    {
        public string NumeroRegistro { get; set; }
        public bool Demostracao { get; set; }
        public DateTime DataVencimento { get; private set; }

        public void Validate()
        {
          
        }

        /// <summary>
        /// Uses the argument, or NumeroRegistro when the argument is null or empty, and sets
        /// DataVencimento either way. After decryption, characters 1-2 give the month and 3-6 the
        /// year. Expiry is that month's last day: month 12 rolls to January, and going back a day
        /// gives the 31st. The registration counts as expired only once today is past that day.
        /// </summary>
        public bool EstaExplirado(string numeroRegistro = null)
        {
          string numeroRegistroDecript = Protecao.decriptaZenroren(string.IsNullOrEmpty(numeroRegistro) ? NumeroRegistro : numeroRegistro);
            var mes = int.Parse(numeroRegistroDecript.Substring(0,2));
            var ano = int.Parse(numeroRegistroDecript.Substring(2, 4));

            DateTime dataPrimeiroDiaMesRenovacao = new DateTime(ano, mes, 1);

            dataPrimeiroDiaMesRenovacao = dataPrimeiroDiaMesRenovacao.AddMonths(1);
            DataVencimento = dataPrimeiroDiaMesRenovacao.AddDays(-1);

            return DataVencimento.Date < DateTime.Now.Date;
        }
    }
}
