/*
 * Three modes numbered 0 to 2, each with a Description text; 0, labelled Não Definido, is the
 * unset default.
 */
using System.ComponentModel;

namespace TELVOVIO.Modulos.DML
{
    public enum TipoAgendaParcelaBalao
    {
        [Description("Não Definido")]
        NaoDefinido = 0,
        [Description("Meses do Ano")]
        MesesDoAno = 1,
        [Description("Número de Parcelas")]
        NumeroDeParcela = 2
    }
}
