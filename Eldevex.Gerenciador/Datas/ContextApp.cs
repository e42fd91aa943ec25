using Microsoft.EntityFrameworkCore;
using Eldevex.Gerenciador.Models;
using Zenroren.MDFe.Domain.Models;

namespace Eldevex.Gerenciador.Datas;

/// <summary>
/// The main program's data context (same SQLite file and tables) under the names this program uses,
/// plus the watched folders and the found files.
/// </summary>
public class ContextApp : Zenroren.MDFe.Data.AppContext
{
    public virtual DbSet<ArquivoLocal> ArquivosLocais { get; set; }
    public virtual DbSet<ArquivoLocalizado> ArquivosLocalizados { get; set; }
    public DbSet<VersaoBancoDados> VersoesBancoDados => VersaoBancoDados;
    public DbSet<VersaoApp> VersoesApp => VersaoApps;

    protected override void OnModelCreating(ModelBuilder builder)
    {
        base.OnModelCreating(builder);
        builder.ApplyConfigurationsFromAssembly(typeof(ContextApp).Assembly);
    }
}
