/*
 * Environment in use: production (1) or homologation (2).
 */
namespace Zenroren.MDFe.Domain.Enums
{
    public enum ETipoAmbiente
    {
        Producao = 1,
        Homologacao = 2
    }
}
