/*
 * Four explicit values, each with a Description text; NaoDefinido, value 0, is what an unset field
 * holds.
 */
using System.ComponentModel;

namespace TELVOVIO.Modulos.DML
{
    public enum TipoPorteVeiculo
    {
        [Description("Não Definido")]
        NaoDefinido = 0,

        [Description("Leve")]
        Leve = 1,

        [Description("Moto")]
        Moto = 2,

        [Description("Pesado")]
        Pesado = 3
    }
}
