namespace Eldevex.Gerenciador.Datas;

/// <summary>
/// The main program's version-script context under the name this program uses.
/// </summary>
public class ContextVersao : Zenroren.MDFe.Data.VersaoContext
{
}
