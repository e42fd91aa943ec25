/*
 * Maps VerificacaoWebService to its table with required environment and document-model columns,
 * and a global filter that hides rows whose Ativo is false.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Zenroren.MDFe.Domain.Models;

namespace Zenroren.MDFe.Data.Mappings
{

    public class VerificacaoWebServiceMapping : IEntityTypeConfiguration<VerificacaoWebService>
    {
        public void Configure(EntityTypeBuilder<VerificacaoWebService> builder)
        {

            builder.ToTable("VerificacaoWebService");
            builder.HasKey(c => c.Id);
            builder.Property(c => c.DataCadastro).IsRequired();
            builder.Property(c => c.DataAlteracao);

            builder.Property(c => c.TipoAmbiente).IsRequired();
            builder.Property(c => c.ModeloDocumento).IsRequired();

            // Every query on this set skips inactive rows unless IgnoreQueryFilters is called.
            builder.HasQueryFilter(x => x.Ativo).Property(x => x.Ativo).IsRequired();
        }
    }
        

    
}
