/*
 * Maps the ConfiguracaoGeral entity to a table of the same name for EF Core, with an Id key, TEXT
 * path and e-mail columns, and required timeout and protocol values. A global filter on Ativo
 * keeps rows whose Ativo is false out of every query on this entity unless the query calls
 * IgnoreQueryFilters. The chained call after that filter also marks Ativo as required.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Zenroren.MDFe.Domain.Models;

namespace Zenroren.MDFe.Data.Mappings
{
    public class ConfiguracaoGeralMapping : IEntityTypeConfiguration<ConfiguracaoGeral>
    {
        public void Configure(EntityTypeBuilder<ConfiguracaoGeral> builder)
        {
            //Tables
            builder.ToTable(nameof(ConfiguracaoGeral));

            // Keys
            builder.HasKey(c => c.Id);

            // Properties
            builder.Property(c => c.DataCadastro)
                .IsRequired();
            // Properties that have no IsRequired take their nullability from their CLR types by
            // convention.
            builder.Property(c => c.DataAlteracao);
            builder.Property(c => c.CaminhoSalvarXml)
                .IsRequired()
                .HasColumnType("TEXT");
            builder.Property(c => c.CaminhoSchemas)
                .IsRequired()
                .HasColumnType("TEXT");
            // Unlike the two paths above, the DAS download path has no IsRequired, so whether it
            // may be null follows its CLR type.
            builder.Property(c => c.CaminhoDownloadDAS)
                .HasColumnType("TEXT");
            builder.Property(c => c.TimeOut)
                .IsRequired();
            // No value conversion is set here, so the column type follows the CLR type of
            // SecurityProtocolType.
            builder.Property(c => c.SecurityProtocolType)
                .IsRequired();
            builder.Property(c => c.EmailEnvioXmls)
                .HasColumnType("TEXT");
            builder.Property(c => c.EmailEnvioAutomatico);
            builder.Property(c => c.SalvarTodosDfesBaixados);
            builder.Property(c => c.SempreVisualizarNaBarraTarefaz)
                .IsRequired();
            // New rows get false from the database when no value is supplied for
            // ForcarVisualizarZenrorenId.
            builder.Property(c => c.ForcarVisualizarZenrorenId)
                .HasDefaultValue(false);

            //Query Filters
            builder.HasQueryFilter(x => x.Ativo)
                .Property(x => x.Ativo).IsRequired();
        }
    }
}
