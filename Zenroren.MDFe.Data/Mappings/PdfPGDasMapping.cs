/*
 * Maps the PdfPGDas entity to a table of the same name for EF Core. The document number, due date,
 * period and value are required, while the file-path and status fields are optional. The Documento
 * value object is stored in this table, and a global filter on Ativo hides rows whose Ativo is
 * false unless a query calls IgnoreQueryFilters.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Zenroren.MDFe.Domain.Models;

namespace Zenroren.MDFe.Data.Mappings
{
    public class PdfPGDasMapping : IEntityTypeConfiguration<PdfPGDas>
    {
        public void Configure(EntityTypeBuilder<PdfPGDas> builder)
        {
            //Tables
            builder.ToTable(nameof(PdfPGDas));

            // Keys
            builder.HasKey(c => c.Id);

            // Properties
            builder.Property(c => c.DataCadastro)
                .IsRequired();
            builder.Property(c => c.DataAlteracao);

            builder.Property(c => c.NumeroDocumento)
                .IsRequired();

            builder.Property(c => c.DataVencimento)
                .IsRequired();

            builder.Property(c => c.DataPeriodoApuracao)
                .IsRequired();

            builder.Property(c => c.ValorDocumento)
                .IsRequired();

            // These properties have no IsRequired, so their nullability follows their CLR types.
            builder.Property(c => c.RazaoSocial);
            builder.Property(c => c.FoiIdentificado);

            builder.Property(c => c.FoiEnviadoEmail);

            builder.Property(c => c.CaminhoNomeArquivo);
            builder.Property(c => c.CaminhoNomeArquivoRenomeado);

            builder.Property(c => c.Arquivo);

            #region ValueObjects

            // Documento is owned and stored in this table, so its Numero lands in a varchar(15)
            // column named Documento.
            builder.OwnsOne(c => c.Documento, cm =>
            {
                cm.Property(c => c.Numero)
                    .HasColumnName("Documento")
                    .HasColumnType("varchar(15)");
                // NumeroFormatado gets no column, so EF Core does not set it when it loads a row.
                cm.Ignore(c => c.NumeroFormatado);
            });

            #endregion

            //Query Filters
            builder.HasQueryFilter(x => x.Ativo)
                .Property(x => x.Ativo).IsRequired();
        }
    }
}
