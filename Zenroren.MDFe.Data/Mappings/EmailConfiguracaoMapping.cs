/*
 * Maps the EmailConfiguracao entity to a table of the same name with an Id key, required Email and
 * Senha values, and optional Smtp, Ssl and Tls settings. A global filter on Ativo keeps rows whose
 * Ativo is false out of every query unless the query calls IgnoreQueryFilters.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Zenroren.MDFe.Domain.Models;

namespace Zenroren.MDFe.Data.Mappings
{
    public class EmailConfiguracaoMapping : IEntityTypeConfiguration<EmailConfiguracao>
    {
        public void Configure(EntityTypeBuilder<EmailConfiguracao> builder)
        {
            //Tables
            builder.ToTable(nameof(EmailConfiguracao));

            // Keys
            builder.HasKey(c => c.Id);

            // Properties
            builder.Property(c => c.DataCadastro)
                .IsRequired();
            builder.Property(c => c.DataAlteracao);
            builder.Property(c => c.Email)
                .IsRequired();
            builder.Property(c => c.Senha)
                .IsRequired();
            // These three have no IsRequired, so each one's nullability follows its CLR type.
            builder.Property(c => c.Smtp);
            builder.Property(c => c.Ssl);
            builder.Property(c => c.Tls);

            //Query Filters
            builder.HasQueryFilter(x => x.Ativo)
                .Property(x => x.Ativo).IsRequired();
        }
    }
}
