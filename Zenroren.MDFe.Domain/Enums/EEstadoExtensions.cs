using System;

namespace Zenroren.MDFe.Domain.Enums
{
    public static class EEstadoExtensions
    {
        /// <summary>
        /// True when the value is one of the members defined in EEstado.
        /// </summary>
        public static bool EEstadoIfExisteValor(this EEstado estado)
        {
            return Enum.IsDefined(typeof(EEstado), estado);
        }
    }
}
