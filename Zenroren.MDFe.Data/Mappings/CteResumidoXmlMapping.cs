/*
 * Stores the XML of a CteResumido in its own CteResumidoXml table, linked one-to-one through
 * CteResumidoId.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Zenroren.MDFe.Domain.Models;

namespace Zenroren.MDFe.Data.Mappings
{
    public class CteResumidoXmlMapping : IEntityTypeConfiguration<CteResumidoXml>
    {
        public void Configure(EntityTypeBuilder<CteResumidoXml> builder)
        {
            builder.ToTable("CteResumidoXml");
            builder.HasKey(c => c.Id);
            builder.Property(c => c.Xml).IsRequired();

            // HasForeignKey on CteResumidoXml makes it the dependent side, so the key column lives
            // in this table rather than in CteResumido.
            builder.HasOne(a => a.CteResumido)
                .WithOne(b => b.Xml)
                .HasForeignKey<CteResumidoXml>(k => k.CteResumidoId);
        }
    }
}
