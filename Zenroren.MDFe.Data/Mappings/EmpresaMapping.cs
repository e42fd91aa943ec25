/*
 * Maps the Empresa entity to the "Empresa" table with EF Core. Its owned value objects (Documento,
 * CertificadoDigital with its nested Senha, Configuracao and IntegracaoContabil) are stored as
 * columns of that same table. Explicit column names replace EF's default names, which join the
 * navigation name and the property name. UF is stored as text. A global filter hides rows that are
 * not active.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Models;
using Zenroren.MDFe.Domain.ValueObjects.Documentos;
using Zenroren.MDFe.Domain.ValueObjects.Segurancas;

namespace Zenroren.MDFe.Data.Mappings
{
    public class EmpresaMapping : IEntityTypeConfiguration<Empresa>
    {
        public void Configure(EntityTypeBuilder<Empresa> builder)
        {
            builder.ToTable("Empresa");

            builder.HasKey(c => c.Id);

            builder.Property(c => c.DataCadastro)
                    .IsRequired();

            builder.Property(c => c.DataAlteracao);

            // The owned Numero lands in a column named just "Documento" instead of the convention
            // name "Documento_Numero".
            builder.OwnsOne(c => c.Documento, cm =>
             {
                 cm.Property(c => c.Numero)
                    .IsRequired()
                    .HasColumnName("Documento")
                    .HasColumnType("varchar(15)");

                 // These two members get no columns, so their values are never persisted and are
                 // not available to queries.
                 cm.Ignore(c => c.NumeroFormatado);
                 cm.Ignore(c => c.TipoPessoa);
             });

            builder.Property(c => c.Nome)
                    .IsRequired()
                    .HasColumnType("varchar(60)");
                
            // The enum is written by its name and read back with Enum.Parse. A stored value that
            // matches no EEstado name throws when rows load. Any name longer than two characters
            // will not fit the varchar(2) column.
            builder.Property(c => c.UF)                
                .IsRequired()
                .HasConversion(v => v.ToString(), v => (EEstado)Enum.Parse(typeof(EEstado), v))
                .HasColumnType("varchar(2)");

            builder.OwnsOne(c => c.CertificadoDigital, cm =>
            {
                cm.Property(c => c.NumeroSerie).IsRequired().HasColumnName("NumeroSerieCertificado")
                .HasColumnType("varchar(50)");
                cm.Property(c => c.CaminhoArquivo).HasColumnName("CaminhoCertificado")
                .HasColumnType("varchar(300)");
                cm.Property(c => c.TipoCertificado).IsRequired().HasColumnName("TipoCertificado");

                // Senha is nested inside the certificate but still maps to a column of the Empresa
                // table. Only the encrypted form is stored, and Decriptografada is left unmapped.
                cm.OwnsOne(c => c.Senha, se =>
                {
                    se.Property(t => t.Criptografada).HasColumnName("Senha").HasColumnType("varchar(50)");
                    se.Ignore(x => x.Decriptografada);
                });

                cm.Property(c => c.DataValidade).IsRequired().HasColumnName("DataValidade");
            });

            builder.OwnsOne(c => c.Configuracao, cm =>
             {
                 cm.Property(t => t.SincronizaNFeAutomaticamente).IsRequired().HasColumnName("SincronizarNFeAutomaticamente");
                 cm.Property(t => t.ManifestaCienciaAutomaticamente).IsRequired().HasColumnName("ManifestarCienciaAutomaticamente");
                 cm.Property(t => t.TipoAmbiente).IsRequired().HasColumnName("TipoAmbiente");

                 // When the property holds 0 on insert, EF leaves the column out and lets the
                 // database default of 0 fill it.
                 cm.Property(t => t.UltimoNsuNfe).HasDefaultValue(0).HasColumnName("UltimoNsuNfe");
                 cm.Property(t => t.UltimoNsuCte).HasDefaultValue(0).HasColumnName("UltimoNsuCte");

                 cm.Property(t => t.BaixarXmlComAutorizacaoAutXML).IsRequired().HasColumnName("BaixarXmlComAutorizacaoAutXML");
                 cm.Property(t => t.BaixarXmlComAutorizacaoTransp).IsRequired().HasColumnName("BaixarXmlComAutorizacaoTransp");
                 cm.Property(t => t.SincronizaCTeAutomaticamente).IsRequired().HasColumnName("SincronizarCTeAutomaticamente");
                 cm.Property(t => t.SincronizaNfe).IsRequired().HasColumnName("SincronizaNfe");
                 cm.Property(t => t.SincronizaCte).IsRequired().HasColumnName("SincronizaCte");
                 cm.Property(t => t.SincronizaPGDas).IsRequired().HasColumnName("SincronizaPGDas");
                 
                 cm.Property(t => t.EmailEnvioXmls).HasColumnName("EmailEnvioXmls").HasColumnType("TEXT");
                 cm.Property(t => t.CaminhoNfeSaida).HasColumnName("CaminhoNfeSaida").HasColumnType("TEXT");
                 cm.Property(t => t.CaminhoCteSaida).HasColumnName("CaminhoCteSaida").HasColumnType("TEXT");
             });

            builder.OwnsOne(c => c.IntegracaoContabil, cm =>
            {
                cm.Property(t => t.ContabilEmpresaId).IsRequired().HasColumnName("ContabilEmpresaId");
                cm.Property(t => t.IntegracaoContabilAtiva).HasColumnName("IntegracaoContabilAtiva");
            });

            // HasQueryFilter returns the entity builder, which lets Property be chained here.
            // Every query on Empresa then drops rows with Ativo false unless the query calls
            // IgnoreQueryFilters.
            builder.HasQueryFilter(x => x.Ativo)
                   .Property(x => x.Ativo)
                   .HasColumnName("Ativo")
                   .IsRequired();
        }
    }
}
