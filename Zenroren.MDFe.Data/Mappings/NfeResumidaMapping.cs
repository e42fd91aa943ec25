/*
 * Maps NfeResumida to the NfeResumida table, flattening its owned value objects into prefixed
 * columns of that table. Only the raw text of the access key is stored. The recipient's document
 * is nested two levels deep but still ends up as a single column. A global filter hides rows whose
 * Ativo is false, and each row may point to one EtiquetaDfe that holds many of them.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Zenroren.MDFe.Domain.Models;

namespace Zenroren.MDFe.Data.Mappings
{
    public class NfeResumidaMapping : IEntityTypeConfiguration<NfeResumida>
    {
        public void Configure(EntityTypeBuilder<NfeResumida> builder)
        {
            builder.ToTable("NfeResumida");
            builder.HasKey(c => c.Id);
            builder.Property(c => c.DataCadastro).IsRequired();
            builder.Property(c => c.DataAlteracao);

            #region Owns        
            builder.OwnsOne(c => c.ChaveNfe, cm =>
            {
                cm.Property(t => t.Chave).HasColumnType("varchar(50)").HasColumnName("ChaveNfe").IsRequired();
                // Ignored members get no column, so after loading only Chave carries stored data.
                // Any value these members return must come from the class itself.
                cm.Ignore(x => x.Documento);
                cm.Ignore(x => x.UF);
                cm.Ignore(x => x.MesAnoEmissao);
                cm.Ignore(x => x.Modelo);
                cm.Ignore(x => x.Serie);
                cm.Ignore(x => x.Numero);
                cm.Ignore(x => x.TipoOperacaoNfe);
            });

            builder.OwnsOne(c => c.Emitente, em =>
            {
                // Neither column is marked IsRequired, so both the emitter name and the IE accept
                // null.
                em.Property(t => t.Nome).HasColumnType("varchar(120)").HasColumnName("EmitenteNome");
                em.Property(t => t.IE).HasColumnType("varchar(20)").HasColumnName("EmitenteIE");
            });


            builder.OwnsOne(c => c.Destinatario, cm =>
            {
                // Destinatario.Documento.Numero is written to the DestinatarioDocumento column of
                // this same table. The formatted number and the person type are not persisted.
                cm.OwnsOne(c => c.Documento, ch =>
                {
                    ch.Property(t => t.Numero).HasColumnType("varchar(20)").HasColumnName("DestinatarioDocumento").IsRequired();
                    ch.Ignore(x => x.NumeroFormatado);
                    ch.Ignore(x => x.TipoPessoa);
                });

                cm.Property(t => t.Nome).HasColumnType("varchar(120)").HasColumnName("DestinatarioNome");
            });
            #endregion

            builder.Property(c => c.DataHoraEmissao);

            builder.Property(c => c.TipoAmbiente);

            builder.Property(c => c.Valor);

            builder.Property(c => c.Situacao);

            builder.Property(c => c.Status);

            builder.Property(c => c.CaminhoXml);

            builder.Property(c => c.NSU).IsRequired();

            builder.Property(c => c.EhAutXml).IsRequired();

            builder.Property(c => c.EhTransp).IsRequired();

            // Queries skip inactive notes unless they call IgnoreQueryFilters.
            builder.HasQueryFilter(x => x.Ativo).Property(x => x.Ativo).IsRequired();

            // This is a many-to-one link. EF infers its foreign key by convention, because none is
            // named here.
            builder.HasOne(x => x.EtiquetaDfe).WithMany(m => m.NfeResumidas);

        }
    }
}
