/*
 * Version choice; ve200 is 0, so it is the default value.
 */
namespace Zenroren.MDFe.Domain.Enums
{
    public enum EVersao
    {
        ve200 = 0, ve300 = 1
    }
}
