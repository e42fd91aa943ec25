/*
 * Account sync state: not synced (0), synced (1) or error (99).
 */
namespace Zenroren.MDFe.Domain.Enums
{
    public enum EContaSincronizacao
    {
        NaoSincronizado = 0,
        SimSincronizado = 1,
        ErroSincronizado = 99
    }
}
