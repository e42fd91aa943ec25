/*
 * Maps NfeResumidaEvento to its table. Only DataCadastro, DataHoraRegistroEvento and Ativo are
 * marked required here, and inactive rows are filtered out of queries.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Zenroren.MDFe.Domain.Models;

namespace Zenroren.MDFe.Data.Mappings
{
    /// <summary>
    /// Maps invoice events.
    /// </summary>
    public class NfeResumidaEventoMapping : IEntityTypeConfiguration<NfeResumidaEvento>
    {
        public void Configure(EntityTypeBuilder<NfeResumidaEvento> builder)
        {
            builder.ToTable("NfeResumidaEvento");

            builder.HasKey(c => c.Id);

            builder.Property(c => c.DataCadastro).IsRequired();

            // Ignoring DataAlteracao means the table has no column for it, and values set on it
            // are not persisted.
            builder.Ignore(c => c.DataAlteracao);

            // These properties take EF Core's default column types, and nullability follows from
            // their CLR types.
            builder.Property(c => c.TipoEvento);
            builder.Property(c => c.Descricao);
            builder.Property(c => c.DataHoraRegistroEvento).IsRequired();
            builder.Property(c => c.NumeroProtocolo);
            builder.Property(c => c.CodigoStatusResposta);
            builder.Property(c => c.CaminhoXml);

            builder.HasQueryFilter(x => x.Ativo).Property(x => x.Ativo).IsRequired();
        }
    }
}
