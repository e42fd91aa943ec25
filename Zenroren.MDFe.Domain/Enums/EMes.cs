/*
 * Months in Portuguese, numbered 1 to 12, so a value casts straight to DateTime.Month.
 */
namespace Zenroren.MDFe.Domain.Enums
{
    public enum EMes
    {
        Janeiro = 1,
        Fevereiro = 2,
        Março = 3,
        Abril = 4,
        Maio = 5,
        Junho = 6,
        Julho = 7,
        Agosto = 8,
        Setembro = 9,
        Outubro = 10,
        Novembro = 11,
        Dezembro = 12
    }
}
