/*
 * Describes to EF Core how CteResumido rows are stored in the CteResumido table. It covers the
 * scalar columns, three owned value objects flattened into that same table under explicit column
 * names, a soft-delete filter on Ativo, and a many-to-one link to EtiquetaDfe. Configure only
 * records metadata on the builder when this configuration is applied to the model; it reads and
 * writes no data.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Zenroren.MDFe.Domain.Models;

namespace Zenroren.MDFe.Data.Mappings
{
    public class CteResumidoMapping : IEntityTypeConfiguration<CteResumido>
    {
        public void Configure(EntityTypeBuilder<CteResumido> builder)
        {
            builder.ToTable("CteResumido");
            builder.HasKey(c => c.Id);
            builder.Property(c => c.DataCadastro).IsRequired();
            builder.Property(c => c.DataAlteracao);
            builder.Property(c => c.Versao);

            // Only Chave of the owned key is mapped, into a required ChaveCte column. The ignored
            // members get no columns and are not filled from the database when rows are loaded.
            builder.OwnsOne(c => c.ChaveCte, cm =>
            {
                cm.Property(t => t.Chave)
                    .IsRequired().HasColumnName("ChaveCte").HasColumnType("varchar(50)");

                cm.Ignore(x => x.Documento);
                cm.Ignore(x => x.UF);
                cm.Ignore(x => x.MesAnoEmissao);
                cm.Ignore(x => x.Modelo);
                cm.Ignore(x => x.Serie);
                cm.Ignore(x => x.Numero);
                cm.Ignore(x => x.TipoOperacaoNfe);
            });

            builder.OwnsOne(c => c.CNPJ, cm =>
            {
                cm.Property(c => c.Numero).HasColumnName("CNPJ").HasColumnType("varchar(15)");
                cm.Ignore(c => c.NumeroFormatado);
            });

            builder.OwnsOne(c => c.CPF, cm =>
            {
                cm.Property(c => c.Numero).HasColumnName("CPF").HasColumnType("varchar(12)");
                cm.Ignore(c => c.NumeroFormatado);
            });

            builder.Property(c => c.Nome).HasColumnType("varchar(60)");
            builder.Property(c => c.IE).HasColumnType("varchar(15)");
            builder.Property(c => c.DataHoraEmissao);
            builder.Property(c => c.TipoOperacaoNF);
            builder.Property(c => c.TipoAmbiente);
            builder.Property(c => c.ValorCte);
            builder.Property(c => c.DataHoraRecibo);
            builder.Property(c => c.NumeroProtocolo);
            builder.Property(c => c.SituacaoNFe);
            builder.Property(c => c.CaminhoXml);

            // The global filter drops rows whose Ativo is false from every query on this entity
            // unless the query calls IgnoreQueryFilters.
            builder.HasQueryFilter(x => x.Ativo).Property(x => x.Ativo).IsRequired();
            builder.Property(c => c.NSU).IsRequired();

            // No foreign key property is named here, so EF Core chooses the key column for this
            // many-to-one link by convention.
            builder.HasOne(x => x.EtiquetaDfe)
                .WithMany(m => m.CteResumidos);
        }
    }
}
