/*
 * Describes a user account with personal data, company data, the identifiers received when the
 * account is registered, and its synchronisation state. Create and Alterar trim the text fields,
 * store the contact and document value objects and validate. Registrar fills the registration
 * identifiers separately, and AlterarSincronismo changes only the state. Validate combines length
 * rules, the state check, notifications from the value objects and a full-name check.
 */
using Flunt.Notifications;
using Flunt.Validations;
using Zenroren.MDFe.Domain.DataObjects;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.ValueObjects.Contatos;
using Zenroren.MDFe.Domain.ValueObjects.Documentos;
using System;
using System.Linq;

namespace Zenroren.MDFe.Domain.Models
{
    public class ContaUsuario : Entity, IValidatable, IAggregateRoot
    {
        protected ContaUsuario() { }
        private ContaUsuario(string nome, string cargo, Telefone telefone, Email email, string nomeEmpresa, Documento documentoEmpresa, EEstado uf, string municipio)
        {
            // Null becomes empty before trimming, so later length checks never see null, and
            // leading or trailing spaces do not count toward the length.
            Nome = (nome ?? "").Trim();
            Cargo = (cargo ?? "").Trim();
            Telefone = telefone;
            Email = email;
            NomeEmpresa = (nomeEmpresa ?? "").Trim();
            DocumentoEmpresa = documentoEmpresa;
            Uf = uf;
            Municipio = (municipio ?? "").Trim();

            //Não foi cadastrado em nenhuma conta
            Sincronizacao = EContaSincronizacao.NaoSincronizado;
            Validate();
        }

        public string Nome { get; private set; }
        public string Cargo { get; private set; }
        public Telefone Telefone { get; private set; }
        public Email Email { get; private set; }
        public string NomeEmpresa { get; private set; }
        public Documento DocumentoEmpresa { get; private set; }
        public EEstado Uf { get; private set; }
        public string Municipio { get; private set; }

        public int RevendaId { get; private set; }
        public int ClienteId { get; private set; }
        public int RevendaMiraId { get; private set; }
        public int ClienteMiraId { get; private set; }
        public string NomeRegistro { get; private set; }
        public EContaSincronizacao Sincronizacao { get; private set; }

        public void Alterar(string nome, string cargo, Telefone telefone, Email email, string nomeEmpresa, Documento documentoEmpresa, EEstado uf, string municipio)
        {
            Nome = (nome ?? "").Trim();
            Cargo = (cargo ?? "").Trim();
            Telefone = telefone;
            Email = email;
            NomeEmpresa = (nomeEmpresa ?? "").Trim();
            DocumentoEmpresa = documentoEmpresa;
            Uf = uf;
            Municipio = (municipio ?? "").Trim();

            Validate();
        }
        /// <summary>
        /// Requires a non-zero revendaId, a non-zero clienteId and a non-empty nomeRegistro.
        /// Otherwise it adds one notification and leaves all registration fields at their previous
        /// values. The Mira identifiers are not checked and may be zero.
        /// </summary>
        public void Registrar(int revendaId, int clienteId, int revendaMiraId, int clienteMiraId, string nomeRegistro)
        {
            if (revendaId == 0 || clienteId == 0 || String.IsNullOrEmpty(nomeRegistro))
            {
                AddNotification("Registrar", "Código da revenda e ou código do cliente não informado para o registrar");
                return;
            }

            RevendaId = revendaId;
            ClienteId = clienteId;
            RevendaMiraId = revendaMiraId;
            ClienteMiraId = clienteMiraId;
            NomeRegistro = nomeRegistro;
        }
        public void AlterarSincronismo(EContaSincronizacao sinc)
        {
            Sincronizacao = sinc;
        }
        public void Validate()
        {
            // Each text length is checked against the 2 to 100 range passed to IsBetween.
            AddNotifications(new Contract().IsBetween((Nome ?? "").Length, 2, 100, "Nome", "Nome inválido, quantidade de caracteres deve ser entre 3 e 100")
                                            .IsBetween((Cargo ?? "").Length, 2, 100, "Cargo", "Cargo inválido, quantidade de caracteres deve ser entre 3 e 100")
                                            .IsBetween((NomeEmpresa ?? "").Length, 2, 100, "NomeEmpresa", "Nome da empresa inválido, quantidade de caracteres deve ser entre 3 e 100")
                                            .IsBetween((Municipio ?? "").Length, 2, 100, "Municipio", "Municipio inválido, quantidade de caracteres deve ser entre 3 e 100")
                                            );

            // Adds a notification when the EEstadoIfExisteValor extension returns false for the
            // stored Uf.
            if (!Uf.EEstadoIfExisteValor())
            {
                AddNotification("Uf", "Uf inváda");
            }

            // Merges the notifications of the company document, phone and e-mail value objects.
            AddNotifications(DocumentoEmpresa, Telefone, Email);
            ValidarNomeCompleto();
        }

        /// <summary>
        /// Splits on single spaces and needs at least two parts, each at least 2 characters long;
        /// it adds at most one notification. A two-word name passes. A single word gives one part,
        /// two words separated by two spaces yield an empty part, and a one-letter middle word such
        /// as "e" is too short, so these three fail.
        /// </summary>
        private void ValidarNomeCompleto()
        {
            string[] nomes = (Nome ?? "").Split(' ');

            if (nomes.Count() <= 1)
            {
                AddNotification("Nome", "Nome completo, inválido");
                return;
            }

            foreach (string nome in nomes)
            {
                if (nome.Length < 2)
                {
                    AddNotification("Nome", "Nome completo, inválido");
                    return;
                }
            }
        }

        public static class Factory
        {
            public static ContaUsuario Create(string nome, string cargo, Telefone telefone, Email email, string nomeEmpresa, Documento documentoEmpresa, EEstado uf, string municipio)
            {
                return new ContaUsuario(nome, cargo, telefone, email, nomeEmpresa, documentoEmpresa, uf, municipio);
            }
        }
    }
}
