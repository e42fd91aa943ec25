/*
 * Maps Versoes to its table, storing a required Script, leaving DataAlteracao unmapped and
 * filtering out inactive rows.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Zenroren.MDFe.Domain.Models;

namespace Zenroren.MDFe.Data.Mappings
{
    public class VersoesMapping : IEntityTypeConfiguration<Versoes>
    {
        public void Configure(EntityTypeBuilder<Versoes> builder)
        {
            builder.ToTable("Versoes");

            builder.HasKey(c => c.Id);

            builder.Property(c => c.DataCadastro).IsRequired();

            builder.Ignore(c => c.DataAlteracao);

            // HasColumnType passes BLOB_TEXT to the database provider unchanged, so that type name
            // must be valid for the target database when the table is created.
            builder.Property(c => c.Script).HasColumnType("BLOB_TEXT").IsRequired();

            builder.HasQueryFilter(x => x.Ativo).Property(x => x.Ativo).IsRequired();
        }
    }
}
