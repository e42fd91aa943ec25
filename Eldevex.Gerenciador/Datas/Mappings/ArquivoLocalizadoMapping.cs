/*
 * Maps found files to the ArquivoLocalizado table, keyed by Id. ContextApp applies every
 * configuration in its assembly, so this class is picked up there without being registered by
 * hand.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Eldevex.Gerenciador.Models;

namespace Eldevex.Gerenciador.Datas.Mappings;

public class ArquivoLocalizadoMapping : IEntityTypeConfiguration<ArquivoLocalizado>
{
    public void Configure(EntityTypeBuilder<ArquivoLocalizado> builder)
    {
        builder.ToTable("ArquivoLocalizado");
        builder.HasKey(c => c.Id);
        builder.Property(c => c.DataCadastro).IsRequired();
        builder.Property(c => c.DataAlteracao);
        builder.Property(c => c.Nome).IsRequired();
        builder.Property(c => c.NomeCaminho).IsRequired();
        builder.Property(c => c.Status).IsRequired();
        // Both send dates stay optional: Transmitir fills DataTransmissao on the first send and
        // DataUltimaRetransmissao only on later ones.
        builder.Property(c => c.DataTransmissao);
        builder.Property(c => c.DataUltimaRetransmissao);
        builder.Property(c => c.Ativo).IsRequired();
    }
}
