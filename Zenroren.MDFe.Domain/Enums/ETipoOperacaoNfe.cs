namespace Zenroren.MDFe.Domain.Enums
{
    /// <summary>
    /// Tipo de operação da NFe
    /// </summary>
    public enum ETipoOperacaoNfe
    {
        /// <summary>
        /// Direction of the NF-e operation, 0 for entry and 1 for exit.
        /// </summary>
        Entrada = 0,
        Saida = 1
    }
}
