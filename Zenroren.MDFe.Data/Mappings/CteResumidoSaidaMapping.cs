/*
 * Maps the CteResumidoSaida entity to its own table for EF Core. The access key is stored through
 * an owned value object, and the emission, value, status, XML and cancellation fields are plain
 * columns. A global filter on Ativo hides rows whose Ativo is false from every query unless the
 * query calls IgnoreQueryFilters.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Zenroren.MDFe.Domain.Models;

namespace Zenroren.MDFe.Data.Mappings
{
    public class CteResumidoSaidaMapping : IEntityTypeConfiguration<CteResumidoSaida>
    {
        public void Configure(EntityTypeBuilder<CteResumidoSaida> builder)
        {
            //Tables
            builder.ToTable(nameof(CteResumidoSaida));

            // Keys
            builder.HasKey(c => c.Id);

            // Properties
            builder.Property(c => c.DataCadastro)
                .IsRequired();
            builder.Property(c => c.DataAlteracao);

            #region ValueObjects

            // ChaveCte is an owned type, so it gets no table of its own and its mapped member
            // becomes a column of this same table.
            builder.OwnsOne(c => c.ChaveCte, cm =>
            {
                cm.Property(t => t.Chave)
                .IsRequired()
                .HasColumnName("ChaveCte")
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
            builder.Property(c => c.ValorCte);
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
