/*
 * Maps the ConfiguracaoTelaItem entity to its table with Entity Framework Core. It requires the
 * parent ConfiguracaoTelaId, the creation date, the Json text and the Ativo flag, and adds a
 * global filter that hides inactive rows.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Zenroren.MDFe.Domain.Models;

namespace Zenroren.MDFe.Data.Mappings
{
    public class ConfiguracaoTelaItemMapping : IEntityTypeConfiguration<ConfiguracaoTelaItem>
    {
        public void Configure(EntityTypeBuilder<ConfiguracaoTelaItem> builder)
        {
            builder.ToTable("ConfiguracaoTelaItem");

            builder.HasKey(c => c.Id);

            builder.Property(c => c.ConfiguracaoTelaId)
             .IsRequired(true);

            builder.Property(c => c.DataCadastro)
               .IsRequired(true);

            builder.Property(c => c.DataAlteracao);

            builder.Property(c => c.Json)
                 .HasColumnType("TEXT")
                 .IsRequired(true);

            // HasQueryFilter returns the same builder, so the chained Property call still
            // configures Ativo. Queries that need rows with Ativo false must call
            // IgnoreQueryFilters.
            builder.HasQueryFilter(x => x.Ativo)
                .Property(x => x.Ativo).IsRequired(true);
        }
    }
}
