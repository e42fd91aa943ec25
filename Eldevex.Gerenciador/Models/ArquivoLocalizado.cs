using Zenroren.MDFe.Domain.DataObjects;

namespace Eldevex.Gerenciador.Models;

/// <summary>
/// An XML file found in a watched folder, with its upload state.
/// </summary>
public class ArquivoLocalizado : Entity
{
    protected ArquivoLocalizado() { }

    public ArquivoLocalizado(string nomeCaminho)
    {
        NomeCaminho = nomeCaminho;
        Nome = Path.GetFileName(nomeCaminho);
        Status = StatusArquivoLocalizado.NaoTransmitido;
    }

    public string Nome { get; private set; }
    public string NomeCaminho { get; private set; }
    public StatusArquivoLocalizado Status { get; private set; }
    public DateTime? DataTransmissao { get; private set; }
    public DateTime? DataUltimaRetransmissao { get; private set; }

    /// <summary>
    /// Marks it sent: the first time sets DataTransmissao, later ones DataUltimaRetransmissao.
    /// </summary>
    public void Transmitir()
    {
        if (DataTransmissao.HasValue)
            DataUltimaRetransmissao = DateTime.Now;
        else
            DataTransmissao = DateTime.Now;

        Status = StatusArquivoLocalizado.Transmitido;
    }

    public void Alterar(string nomeCaminho)
    {
        NomeCaminho = nomeCaminho;
        Nome = Path.GetFileName(nomeCaminho);
        DataAlteracao = DateTime.Now;
    }
}
