/*
 * Separate SQLite context that holds the Versoes table in its own file and uses the same
 * audit-date Commit as AppContext.
 */
using Flunt.Notifications;
using Microsoft.EntityFrameworkCore;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Data
{
    public class VersaoContext : DbContext, IUnitOfWork
    {
        public virtual DbSet<Versoes> Versoes { get; set; }
        protected override void OnModelCreating(ModelBuilder builder)
        {
            builder.Ignore<Notification>();
            // Every entity type that has a configuration class in AppContext's assembly becomes
            // part of this model, not only Versoes.
            builder.ApplyConfigurationsFromAssembly(typeof(AppContext).Assembly);
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // This file is separate from AppContext's, so the two contexts save independently and
            // cannot share one transaction.
            optionsBuilder.UseSqlite(@"Data Source=Banco\\data-versao.db");
        }

        public async Task<bool> Commit()
        {
            foreach (var entry in ChangeTracker.Entries().Where(entry => entry.Entity.GetType().GetProperty("DataCadastro") != null))
            {
                if (entry.State == EntityState.Added)
                    entry.Property("DataCadastro").CurrentValue = DateTime.Now;

                if (entry.State == EntityState.Modified)
                    entry.Property("DataAlteracao").CurrentValue = DateTime.Now;
            }

            return await base.SaveChangesAsync() > 0;
        }
    }
}
