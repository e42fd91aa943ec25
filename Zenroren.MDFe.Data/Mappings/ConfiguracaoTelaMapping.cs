/*
 * Maps the ConfiguracaoTela entity to its table, requiring a creation date, a Descricao stored as
 * TEXT and the Ativo flag. A global query filter makes every ordinary query against this set skip
 * rows whose Ativo is false.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Zenroren.MDFe.Domain.Models;

namespace Zenroren.MDFe.Data.Mappings
{
    public class ConfiguracaoTelaMapping : IEntityTypeConfiguration<ConfiguracaoTela>
    {
        public void Configure(EntityTypeBuilder<ConfiguracaoTela> builder)
        {
            builder.ToTable("ConfiguracaoTela");

            builder.HasKey(c => c.Id);

            builder.Property(c => c.DataCadastro)
                .IsRequired(true);

            builder.Property(c => c.DataAlteracao);

            builder.Property(c => c.Descricao)
               .HasColumnType("TEXT")
               .IsRequired(true);

            builder.HasQueryFilter(x => x.Ativo)
                .Property(x => x.Ativo).IsRequired(true);
        }
    }
}
