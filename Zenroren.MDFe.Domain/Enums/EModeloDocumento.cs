/*
 * Document kinds keyed by a fixed numeric model value, not by position.
 */
namespace Zenroren.MDFe.Domain.Enums
{
    public enum EModeloDocumento
    {
        NFe = 55,
        CTe = 57,
        MDFe = 58,
        CFe = 59,
        NFCe = 65,
        CTeOS = 67
    }
}
