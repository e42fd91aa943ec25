using Zenroren.MDFe.Domain.DataObjects;

namespace Eldevex.Gerenciador.Models;

/// <summary>
/// A watched folder whose XML files are scanned and uploaded; Desativar (from Entity) removes it
/// from the scans.
/// </summary>
public class ArquivoLocal : Entity
{
    protected ArquivoLocal() { }

    public ArquivoLocal(string local)
    {
        Local = local;
    }

    public string Local { get; private set; }

    public void Alterar(string local)
    {
        Local = local;
        DataAlteracao = DateTime.Now;
    }
}
