/*
 * Zone kinds numbered 0 to 2, each with a Description text; NaoDefinido, value 0, is the default.
 */
using System.ComponentModel;

namespace TELVOVIO.Modulos.DML
{
    public enum TipoZona
    {
        [Description("Não Definido")]
        NaoDefinido = 0,

        [Description("Zona Urbana")]
        ZonaUrbana = 1,

        [Description("Zona Rural")]
        ZonaRural = 2,
    }
}
