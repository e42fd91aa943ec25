/*
 * Upload state of a found file; new files start as NaoTransmitido.
 */
namespace Eldevex.Gerenciador.Models;

public enum StatusArquivoLocalizado
{
    NaoTransmitido = 0,
    Transmitido = 1
}
