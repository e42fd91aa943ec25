/*
 * Whether a verification was started manually (0) or automatically (1).
 */
namespace Zenroren.MDFe.Domain.Enums
{
    public enum ETipoVerificacao
    {
        Manual = 0,
        Automatico = 1
    }
}
