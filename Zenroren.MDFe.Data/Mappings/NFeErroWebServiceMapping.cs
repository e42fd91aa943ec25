/*
 * Maps NFeErroWebService to its table with required Descricao and Grupo columns and a soft-delete
 * filter on Ativo.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Zenroren.MDFe.Domain.Models;

namespace Zenroren.MDFe.Data.Mappings
{
    public class NFeErroWebServiceMapping : IEntityTypeConfiguration<NFeErroWebService>
    {
        public void Configure(EntityTypeBuilder<NFeErroWebService> builder)
        {
            builder.ToTable("NFeErroWebService");
            builder.HasKey(c => c.Id);
            builder.Property(c => c.DataCadastro).IsRequired();
            // DataAlteracao is left out of the model, so there is no column for it, and any value
            // set on it is neither saved nor loaded.
            builder.Ignore(c => c.DataAlteracao);

            builder.Property(c => c.Descricao).IsRequired();
            builder.Property(c => c.Grupo).IsRequired();

            builder.HasQueryFilter(x => x.Ativo).Property(x => x.Ativo).IsRequired();
        }
    }
}
