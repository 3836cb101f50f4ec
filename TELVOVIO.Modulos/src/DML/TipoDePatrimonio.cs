/*
 * Numbering starts at 1 with no zero member, so a default value of 0 has no Description text.
 */
using System.ComponentModel;

namespace TELVOVIO.Modulos.DML
{
    public enum TipoDePatrimonio
    {
        [Description("Imóveis")]
        Imoveis = 1,
        
        [Description("Veículos")]
        Veiculos = 2,
        
        [Description("Máquinas/Eqtos")]
        MaquinasEqtos = 3,
    }
}
