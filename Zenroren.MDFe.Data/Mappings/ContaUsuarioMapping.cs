/*
 * Maps ContaUsuario to the ContaUsuario table for Entity Framework Core. The company document,
 * phone and email value objects are owned types, each flattened into one column of this same
 * table. The state enum is stored as text, and a global filter hides rows whose Ativo flag is
 * false.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Models;
using System;

namespace Zenroren.MDFe.Data.Mappings
{

    public class ContaUsuarioMapping : IEntityTypeConfiguration<ContaUsuario>
    {
        public void Configure(EntityTypeBuilder<ContaUsuario> builder)
        {
            builder.ToTable("ContaUsuario");
            builder.HasKey(c => c.Id);
            builder.Property(c => c.DataCadastro).IsRequired();
            builder.Property(c => c.DataAlteracao);

            builder.Property(c => c.Nome).IsRequired();
            builder.Property(c => c.Cargo).IsRequired();
            builder.Property(c => c.NomeEmpresa).IsRequired();

            // As an owned type, DocumentoEmpresa gets no table of its own. Its Numero lands in the
            // DocumentoEmpresa column, which holds at most 20 characters.
            builder.OwnsOne(d => d.DocumentoEmpresa, te =>
            {
                te.Property(t => t.Numero).HasColumnType("varchar(20)").HasColumnName("DocumentoEmpresa").IsRequired();
            });

            builder.OwnsOne(o => o.Telefone, te =>
            {
                te.Property(t => t.Numero).HasColumnType("varchar(20)").HasColumnName("Telefone").IsRequired();
            });

            builder.OwnsOne(email => email.Email, te =>
            {
                te.Property(t => t.Endereco).HasColumnType("varchar(150)").HasColumnName("Email").IsRequired();
            });

            // The enum is stored by member name, not by number, and varchar(2) fits only
            // two-letter names. Reading back a text that names no EEstado member makes Enum.Parse
            // throw.
            builder.Property(c => c.Uf).HasConversion<string>(v => v.ToString(), v => (EEstado)Enum.Parse(typeof(EEstado), v)).HasColumnType("varchar(2)").IsRequired();
            builder.Property(c => c.Municipio).IsRequired();
            builder.Property(c => c.RevendaId);
            builder.Property(c => c.ClienteId);
            builder.Property(c => c.NomeRegistro).HasColumnType("varchar(150)");

            builder.Property(c => c.ClienteMiraId);

     
            // Every query on ContaUsuario silently drops rows with Ativo false unless the query
            // calls IgnoreQueryFilters.
            builder.Property(c => c.ClienteMiraId); builder.HasQueryFilter(x => x.Ativo).Property(x => x.Ativo).IsRequired();

        }
    }
}
