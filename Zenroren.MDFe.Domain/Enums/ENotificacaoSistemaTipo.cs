/*
 * Severity of a system notification: information, warning or error.
 */
namespace Zenroren.MDFe.Domain.Enums
{
    public enum ENotificacaoSistemaTipo
    {
        Informacao = 0,
        Atencao = 1,
        Erro = 2
    }
}
