/*
 * Stores a system notice for a company with a type, a title and a description; the notice stays
 * open until Resolver marks it done with a resolution text. The constructor does not run Validate,
 * so the minimum-length checks apply only when a caller invokes it.
 */
using Flunt.Notifications;
using Flunt.Validations;
using Zenroren.MDFe.Domain.DataObjects;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Interfaces;

namespace Zenroren.MDFe.Domain.Models
{
    public class NotificacaoSistema : Entity, IValidatable, IAggregateRoot
    {
        protected NotificacaoSistema() { }

        private NotificacaoSistema(ENotificacaoSistemaTipo tipo, int empresaId, string titulo, string descricao)
        {
            EmpresaId = empresaId;
            Titulo = titulo;
            Descricao = descricao;
            Tipo = tipo;
            // Every notice starts unresolved.
            FoiResolvido = false;
        }

        public int EmpresaId { get; private set; }
        public string Titulo { get; private set; }
        public string Descricao { get; private set; }
        public ENotificacaoSistemaTipo Tipo { get; set; }
        public bool FoiResolvido { get; private set; }
        public string DescricaoResolucao { get; private set; }

        /// <summary>
        /// Can be called again; each call overwrites the earlier resolution text, and the flag
        /// stays true.
        /// </summary>
        public void Resolver(string descricaoResolucao)
        {
            FoiResolvido = true;
            DescricaoResolucao = descricaoResolucao;
        }

        public void Validate()
        {
            // Both texts need at least 5 characters, so a 4-character title adds one notification.
            AddNotifications(new Contract().HasMinLen(Titulo,5,"Titulo","Titulo campo obrigatorio minimo 5 caracteres")
                                           .HasMinLen(Descricao, 5, "Descricao", "Descrição campo obrigatorio minimo 5 caracteres"));
        }

        public static class Factory
        {
            public static NotificacaoSistema Create(ENotificacaoSistemaTipo tipo, int empresaId, string titulo, string descricao)
            {
                return new NotificacaoSistema(tipo, empresaId, titulo, descricao);
            }
        }
    }
}
