/*
 * Maps EmailControleEnvio to the EmailControleEnvio table, with every business column marked
 * required and a filter that hides inactive rows.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Zenroren.MDFe.Domain.Models;

namespace Zenroren.MDFe.Data.Mappings
{
    public class EmailControleEnvioMapping : IEntityTypeConfiguration<EmailControleEnvio>
    {
        public void Configure(EntityTypeBuilder<EmailControleEnvio> builder)
        {
            builder.ToTable("EmailControleEnvio");
            builder.HasKey(c => c.Id);
            builder.Property(c => c.DataCadastro).IsRequired();
            builder.Property(c => c.DataAlteracao);

            // The recipient and Chaves columns use the TEXT type rather than a sized varchar, so
            // the model declares no maximum length for them.
            builder.Property(c => c.EmailDestinatario).HasColumnType("TEXT").IsRequired();
            builder.Property(c => c.MesReferencia).IsRequired();
            builder.Property(c => c.AnoReferencia).IsRequired();
            builder.Property(c => c.FoiEnviadoAutomaticamente).IsRequired();
            // EmpresaId is only a required scalar column here; this mapping configures no
            // relationship for it.
            builder.Property(c => c.EmpresaId).IsRequired();
            builder.Property(c => c.QuantidadeXmlEnviados).IsRequired();
            builder.Property(c => c.Chaves).HasColumnType("TEXT").IsRequired();

            builder.HasQueryFilter(x => x.Ativo).Property(x => x.Ativo).IsRequired();
        }
    }
}
