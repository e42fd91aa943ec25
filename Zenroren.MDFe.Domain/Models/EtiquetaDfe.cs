/*
 * Defines a label entity holding a description and two color strings. It is built only through the
 * nested Factory and changed through Alterar. Both paths assign the fields first and then run
 * Validate, so invalid data is recorded as Flunt notifications on the object rather than thrown as
 * an exception.
 */
using Flunt.Notifications;
using Flunt.Validations;
using Zenroren.MDFe.Domain.DataObjects;
using Zenroren.MDFe.Domain.Interfaces;
using System;
using System.Collections.Generic;

namespace Zenroren.MDFe.Domain.Models
{
    /// <summary>
    /// Label with colors that can be attached to summarized documents.
    /// </summary>
    public class EtiquetaDfe : Entity, IValidatable, IAggregateRoot
    {
        protected EtiquetaDfe()
        {

        }
        private EtiquetaDfe(string descricao, string corFundo, string corLetra)
        {
            Descricao = descricao;
            CorFundo = corFundo;
            CorLetra = corLetra;
            Validate();
        }

        public string Descricao { get; private set; }
        public string CorFundo { get; private set; }
        public string CorLetra { get; private set; }
        /// <summary>
        /// These navigation collections are publicly settable and are not initialized here, so they
        /// stay null until something assigns them.
        /// </summary>
        public ICollection<NfeResumida> NfeResumidas { get; set; }
        public ICollection<CteResumido> CteResumidos { get; set; }

        public void Alterar(string descricao, string corFundo, string corLetra)
        {
            // Only Alterar stamps DataAlteracao here; creation does not set it.
            DataAlteracao = DateTime.Now;
            Descricao = descricao;
            CorFundo = corFundo;
            CorLetra = corLetra;
            Validate();
        }

        /// <summary>
        /// Colors are optional: null or empty passes, and only a value longer than 100 characters
        /// fails, even though the messages say 50.
        /// </summary>
        public void Validate()
        {
            // The description must be 2 to 100 characters after null is treated as empty, although
            // the message says 1.
            AddNotifications(new Contract().IsBetween((Descricao ?? "").Length, 2, 100, "Descricao", "Descrição inválida, quantidade de caracteres deve ser entre 1 e 100")
                                           .HasMaxLengthIfNotNullOrEmpty(CorFundo, 100, "CorFundo", "Cor de Fundo inválida, nome da cor inválida, deve conter no máximo 50 caracteres")
                                           .HasMaxLengthIfNotNullOrEmpty(CorLetra, 100, "CorLetra", "Cor de Letra inválida, nome da cor inválida, deve conter no máximo 50 caracteres"));
        }

        public static class Factory
        {
            public static EtiquetaDfe Create(string descricao, string corFundo, string corLetra)
            {
                return new EtiquetaDfe(descricao, corFundo, corLetra);
            }
        }
    }
}
