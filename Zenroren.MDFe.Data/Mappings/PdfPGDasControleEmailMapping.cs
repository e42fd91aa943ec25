/*
 * Maps the PdfPGDasControleEmail entity, which records an email attempt for a PdfPGDas and an
 * Empresa. Only DataCadastro and Ativo are marked required. Every other column's nullability
 * follows its property type, and the Ativo query filter hides inactive rows.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Zenroren.MDFe.Domain.Models;

namespace Zenroren.MDFe.Data.Mappings
{
    public class PdfPGDasControleEmailMapping : IEntityTypeConfiguration<PdfPGDasControleEmail>
    {
        public void Configure(EntityTypeBuilder<PdfPGDasControleEmail> builder)
        {
            builder.ToTable("PdfPGDasControleEmail");

            builder.HasKey(c => c.Id);

            builder.Property(c => c.DataCadastro)
              .IsRequired(true);

            builder.Property(c => c.DataAlteracao);

            builder.Property(c => c.PdfPGDasId);

            builder.Property(c => c.EmpresaId);

            // Stored as TEXT so a long observation is not cut by a sized string column.
            builder.Property(c => c.Observacao)
               .HasColumnType("TEXT");

            builder.Property(c => c.EnviadoComSucesso);

            builder.HasQueryFilter(x => x.Ativo)
               .Property(x => x.Ativo).IsRequired(true);
        }
    }
}
