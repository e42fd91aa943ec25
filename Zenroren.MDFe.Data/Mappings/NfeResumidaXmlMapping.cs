/*
 * Keeps the XML of an NfeResumida in a separate NfeResumidaXml table, tied one-to-one through
 * NfeResumidaId.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Zenroren.MDFe.Domain.Models;

namespace Zenroren.MDFe.Data.Mappings
{
    public class NfeResumidaXmlMapping : IEntityTypeConfiguration<NfeResumidaXml>
    {
        public void Configure(EntityTypeBuilder<NfeResumidaXml> builder)
        {
            builder.ToTable("NfeResumidaXml");
            builder.HasKey(c => c.Id);
            builder.Property(c => c.Xml).IsRequired();

            // The foreign key sits on NfeResumidaXml, making it the dependent. For a one-to-one
            // link, EF Core adds a unique index on NfeResumidaId.
            builder.HasOne(a => a.NfeResumida)
                .WithOne(b => b.Xml)
                .HasForeignKey<NfeResumidaXml>(k => k.NfeResumidaId);
        }
    }
}
