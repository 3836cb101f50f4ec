/*
 * Categories whose Description text starts with the member's own number, so "3. Aeronaves" labels
 * value 3; NaoDefinido, value 0, is what an unset field holds.
 */
using System.ComponentModel;

namespace TELVOVIO.Modulos.DML
{
    public enum CategoriaTipoBem
    {
        [Description("0. Não Definido")]
        NaoDefinido = 0,
        
        [Description("1. Veículos Leasing")]
        VeiculosLeasing = 1,
        
        [Description("2. Embarcações")]
        Embarcacoes = 2,
        
        [Description("3. Aeronaves")]
        Aeronaves = 3,
        
        [Description("4. Bens Diversos")]
        BensDiversos = 4,
        
        [Description("5. Terrenos/Edificações")]
        TerrenosEdificacoes = 5,
    }
}
