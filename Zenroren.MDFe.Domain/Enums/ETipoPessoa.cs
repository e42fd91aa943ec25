/*
 * Person type: natural person (1) or legal entity (2).
 */
namespace Zenroren.MDFe.Domain.Enums
{
    public enum ETipoPessoa
    {
        Fisica = 1,
        Juridica = 2
    }
}
