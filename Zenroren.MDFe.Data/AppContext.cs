/*
 * Entity Framework Core context over a local SQLite file. It exposes the application's tables as
 * DbSets and is the unit of work the repositories share. Model building gives string columns a
 * default type before the assembly's mapping classes run. Commit stamps audit dates on tracked
 * entities and then saves every pending change in one call.
 */
using Flunt.Notifications;
using Microsoft.EntityFrameworkCore;
using Zenroren.MDFe.Data.Mappings;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Data
{
    public class AppContext : DbContext, IUnitOfWork
    {
        public virtual DbSet<NfeResumida> NfeResumidas { get; set; }
        public virtual DbSet<NfeResumidaSaida> NfeResumidasSaida { get; set; }
        public virtual DbSet<NfeResumidaEvento> NfeResumidaEventos { get; set; }
        public virtual DbSet<NfeResumidaXml> NfeResumidaXmls { get; set; }
        public virtual DbSet<CteResumido> CteResumidos { get; set; }
        public virtual DbSet<CteResumidoSaida> CteResumidosSaida { get; set; }
        public virtual DbSet<CteResumidoXml> CteResumidoXmls { get; set; }
        public virtual DbSet<EmailControleEnvio> EmailsControleEnvio { get; set; }
        public virtual DbSet<Empresa> Empresas { get; set; }
        public virtual DbSet<VerificacaoWebService> VerificacoesWebService { get; set; }
        public virtual DbSet<NFeErroWebService> NFeErrosWebService { get; set; }
        public virtual DbSet<ContaUsuario> ContaUsuarios { get; set; }
        public virtual DbSet<VersaoBancoDados> VersaoBancoDados { get; set; }
        public virtual DbSet<VersaoApp> VersaoApps { get; set; }
        public virtual DbSet<ConfiguracaoGeral> ConfiguracoesGeral { get; set; }
        public virtual DbSet<NotificacaoSistema> NotificacoesSistema { get; set; }
        public virtual DbSet<EtiquetaDfe> EtiquetasDfe { get; set; }
        public virtual DbSet<Registro> Registros { get; set; }
        public virtual DbSet<PdfPGDas> PdfsIdentificacao { get; set; }
        public virtual DbSet<PdfPGDasControleEmail> PdfPGDasControleEmails { get; set; }
        public virtual DbSet<EmailConfiguracao> EmailConfiguracoes { get; set; }

        public virtual DbSet<ConfiguracaoTela> ConfiguracaoTelas { get; set; }
        public virtual DbSet<ConfiguracaoTelaItem> ConfiguracaoTelaItens { get; set; }

        protected override void OnModelCreating(ModelBuilder builder)
        {
            // This runs before ApplyConfigurationsFromAssembly, so a mapping class that sets its
            // own column type for a string property overrides this varchar(100) default.
            foreach (var property in builder.Model.GetEntityTypes().SelectMany(e => e.GetProperties().Where(p => p.ClrType == typeof(string))))
                property.SetColumnType("varchar(100)");

            // Keeps Flunt's Notification type out of the model, so entities that carry validation
            // notifications are not mapped to a table of them.
            builder.Ignore<Notification>();
            builder.ApplyConfigurationsFromAssembly(typeof(AppContext).Assembly);
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // The path is relative to the process's working directory, so where the database file
            // is found depends on where the application is started.
            optionsBuilder.UseSqlite(@"Data Source=Banco\\data.db");
        }

        public async Task<bool> Commit()
        {
            // Only entities whose CLR type declares DataCadastro are stamped, using local time. An
            // added entity gets its creation date and a modified one its change date; unchanged or
            // deleted entries are left as they are.
            foreach (var entry in ChangeTracker.Entries().Where(entry => entry.Entity.GetType().GetProperty("DataCadastro") != null))
            {
                if (entry.State == EntityState.Added)
                    entry.Property("DataCadastro").CurrentValue = DateTime.Now;

                if (entry.State == EntityState.Modified)
                    entry.Property("DataAlteracao").CurrentValue = DateTime.Now;
            }

            // Returns true when at least one row was written, so a commit with nothing pending
            // reports false.
            return await base.SaveChangesAsync() > 0;
        }
    }
}
