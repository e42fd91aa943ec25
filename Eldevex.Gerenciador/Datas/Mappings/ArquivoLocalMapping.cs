/*
 * Maps watched folders to the ArquivoLocal table, keyed by Id. ContextApp applies every
 * configuration in its assembly, so this class is picked up there without being registered by
 * hand.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Eldevex.Gerenciador.Models;

namespace Eldevex.Gerenciador.Datas.Mappings;

public class ArquivoLocalMapping : IEntityTypeConfiguration<ArquivoLocal>
{
    public void Configure(EntityTypeBuilder<ArquivoLocal> builder)
    {
        builder.ToTable("ArquivoLocal");
        builder.HasKey(c => c.Id);
        builder.Property(c => c.DataCadastro).IsRequired();
        builder.Property(c => c.DataAlteracao);
        builder.Property(c => c.Local).IsRequired();
        builder.Property(c => c.Ativo).IsRequired();
    }
}
