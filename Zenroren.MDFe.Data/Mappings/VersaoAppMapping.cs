/*
 * Maps VersaoApp to the VersaoApp table with a required Versao value and a filter that hides rows
 * whose Ativo is false.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Zenroren.MDFe.Domain.Models;

namespace Zenroren.MDFe.Data.Mappings
{
    public class VersaoAppMapping : IEntityTypeConfiguration<VersaoApp>
    {
        public void Configure(EntityTypeBuilder<VersaoApp> builder)
        {
            builder.ToTable("VersaoApp");

            builder.HasKey(c => c.Id);

            builder.Property(c => c.DataCadastro).IsRequired();

            builder.Property(c => c.DataAlteracao);

            // Because the column is NOT NULL, saving a row with a null Versao fails at the
            // database.
            builder.Property(c => c.Versao).IsRequired();

            builder.HasQueryFilter(x => x.Ativo).Property(x => x.Ativo).IsRequired();
        }
    }
}
