/*
 * Maps the NfeResumidaSaida entity to its own table for EF Core. The key value object is stored as
 * one ChaveNfe column, beside emission, value, status, XML and cancellation columns. A global
 * filter on Ativo hides rows whose Ativo is false from every query on this entity unless the query
 * calls IgnoreQueryFilters.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Models;

namespace Zenroren.MDFe.Data.Mappings
{
    public class NfeResumidaSaidaMapping : IEntityTypeConfiguration<NfeResumidaSaida>
    {
        public void Configure(EntityTypeBuilder<NfeResumidaSaida> builder)
        {
            //Tables
            builder.ToTable(nameof(NfeResumidaSaida));

            // Keys
            builder.HasKey(c => c.Id);

            // Properties
            builder.Property(c => c.DataCadastro)
                .IsRequired();
            builder.Property(c => c.DataAlteracao);

            #region ValueObjects

            // ChaveNfe is owned, so its mapped member is stored in this entity's table instead of
            // a separate one, under the column name set below.
            builder.OwnsOne(c => c.ChaveNfe, cm =>
            {
                cm.Property(t => t.Chave)
                    .IsRequired()
                    .HasColumnName("ChaveNfe")
                    .HasColumnType("varchar(50)");
                // Only Chave is persisted. These members get no column, and EF Core does not set
                // them when it loads a row.
                cm.Ignore(x => x.Documento);
                cm.Ignore(x => x.UF);
                cm.Ignore(x => x.MesAnoEmissao);
                cm.Ignore(x => x.Modelo);
                cm.Ignore(x => x.Serie);
                cm.Ignore(x => x.Numero);
                cm.Ignore(x => x.TipoOperacaoNfe);
            });

            #endregion
            builder.Property(c => c.DataHoraEmissao);
            builder.Property(c => c.TipoAmbiente);
            builder.Property(c => c.Valor);
            builder.Property(c => c.Situacao);
            builder.Property(c => c.Xml);
            builder.Property(c => c.DataCancelamento);
            builder.Property(c => c.XmlCancelamento);
            //Query Filters
            builder.HasQueryFilter(x => x.Ativo)
                .Property(x => x.Ativo).IsRequired();
        }
    }
}
