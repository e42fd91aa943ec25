/*
 * Maps the NotificacaoSistema entity to a table of the same name. The type, title, description and
 * resolved flag are required, and the title, description and resolution text are stored as TEXT
 * columns.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Zenroren.MDFe.Domain.Models;

namespace Zenroren.MDFe.Data.Mappings
{
    public class NotificacaoSistemaMapping : IEntityTypeConfiguration<NotificacaoSistema>
    {
        public void Configure(EntityTypeBuilder<NotificacaoSistema> builder)
        {
            //Tables
            builder.ToTable(nameof(NotificacaoSistema));

            // Keys
            builder.HasKey(c => c.Id);

            // Properties
            builder.Property(c => c.DataCadastro)
                .IsRequired();
            builder.Property(c => c.DataAlteracao);
            builder.Property(c => c.Tipo)
                .IsRequired();
            // EmpresaId is mapped as a plain column, and no relationship is configured in this
            // mapping.
            builder.Property(c => c.EmpresaId);
            builder.Property(c => c.Titulo)
                .HasColumnType("TEXT")
                .IsRequired();
            builder.Property(c => c.Descricao)
                .HasColumnType("TEXT")
                .IsRequired();
            builder.Property(c => c.FoiResolvido)
                .IsRequired();
            builder.Property(c => c.DescricaoResolucao)
                .HasColumnType("TEXT");

            #region Query Filters
            // Hides rows whose Ativo is false from every query on this entity unless
            // IgnoreQueryFilters is used. The builder returned by this call lets Ativo be marked
            // required in the same chain.
            builder.HasQueryFilter(x => x.Ativo)
                .Property(x => x.Ativo).IsRequired();
            #endregion
        }
    }
}
