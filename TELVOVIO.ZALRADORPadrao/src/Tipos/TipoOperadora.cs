/*
 * Carrier enum whose Description attributes give display names. Because Outros is 0, an unset
 * field of this type reads as Outros.
 */
using System.ComponentModel;

namespace TELVOVIO.ZALRADORPadrao.Tipos
{
    /// <summary>
    /// Tipos de operadora
    /// </summary>
    public enum TipoOperadora
    {
        [Description("Outros")]
        Outros = 0,

        [Description("Claro")]
        Claro = 1,

        [Description("Vivo")]
        Vivo = 2,     
        
        [Description("TIM")]
        TIM = 3,

        /// <summary>
        /// The description is uppercase OI, while the member is Oi.
        /// </summary>
        [Description("OI")]
        Oi = 4,

        [Description("Nextel")]
        Nextel = 5
    }
}
