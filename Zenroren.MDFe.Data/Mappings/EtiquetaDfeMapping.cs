/*
 * Maps EtiquetaDfe to its table: a required description of up to 100 characters, two optional
 * colour strings of up to 50 characters each, and a soft-delete filter on Ativo.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Zenroren.MDFe.Domain.Models;

namespace Zenroren.MDFe.Data.Mappings
{
    public class EtiquetaDfeMapping : IEntityTypeConfiguration<EtiquetaDfe>
    {
        public void Configure(EntityTypeBuilder<EtiquetaDfe> builder)
        {
            builder.ToTable("EtiquetaDfe");
            builder.HasKey(c => c.Id);
            builder.Property(c => c.DataCadastro).IsRequired();
            builder.Property(c => c.DataAlteracao);

            builder.Property(c => c.Descricao).IsRequired().HasColumnType("varchar(100)");
            builder.Property(c => c.CorFundo).HasColumnType("varchar(50)");
            builder.Property(c => c.CorLetra).HasColumnType("varchar(50)");

            // The filter excludes rows with Ativo false from queries on EtiquetaDfe, including
            // when they are reached through Include.
            builder.HasQueryFilter(x => x.Ativo).Property(x => x.Ativo).IsRequired();
        }
    }
}
