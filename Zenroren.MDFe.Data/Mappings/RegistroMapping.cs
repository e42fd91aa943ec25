/*
 * Maps the Registro entity to its own table with an Id key, a VARCHAR(50) NumeroRegistro column
 * and a required Demostracao value. A global filter hides rows whose Ativo is false from every
 * query.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Zenroren.MDFe.Domain.Models;

namespace Zenroren.MDFe.Data.Mappings
{
    public class RegistroMapping : IEntityTypeConfiguration<Registro>
    {
        public void Configure(EntityTypeBuilder<Registro> builder)
        {
            //Tables
            builder.ToTable(nameof(Registro));

            // Keys
            builder.HasKey(c => c.Id);

            // Properties
            builder.Property(c => c.DataCadastro)
                .IsRequired();
            builder.Property(c => c.DataAlteracao);

            builder.Property(c => c.NumeroRegistro)
                .HasColumnType("VARCHAR(50)");

            builder.Property(c => c.Demostracao)
                .IsRequired();

            //Query Filters
            builder.HasQueryFilter(x => x.Ativo)
                .Property(x => x.Ativo).IsRequired();

            // DataVencimento gets no column, so it is not saved, and EF Core does not set it when
            // it loads a row.
            builder.Ignore(c => c.DataVencimento);
        }
    }
}
