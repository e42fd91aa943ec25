/*
 * NF-e situation starting at 1, so default value 0 names no member.
 */
namespace Zenroren.MDFe.Domain.Enums
{
    public enum ESituacaoNFe
    {
        Autorizado = 1,
        Denegado = 2,
        Cancelada = 3
    }
}
