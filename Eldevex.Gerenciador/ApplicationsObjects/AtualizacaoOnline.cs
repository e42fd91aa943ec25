using Eldevex.Gerenciador.Datas;
using Zenroren.MDFe.Data.Repositories;
using Zenroren.MDFe.Domain.Services;

namespace Eldevex.Gerenciador.ApplicationsObjects;

/// <summary>
/// The main program's update check, reading the stored app version through this program's context.
/// </summary>
public class AtualizacaoOnline : Zenroren.MDFe.Forms.DataObjects.AtualizacaoOnline
{
    public AtualizacaoOnline(Form form, ContextApp cx)
        : base(form, new VersaoBancoDadosService(new VersaoBancoDadosRepository(cx), new VersoesRepository(new ContextVersao())))
    {
    }
}
