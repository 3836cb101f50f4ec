/*
 * The using directive sits inside the namespace. Values 0 to 2 are explicit, with 0 as the
 * undefined default.
 */
namespace TELVOVIO.Modulos.DML
{
    using System.ComponentModel;

    public enum TipoGarantiaVinculo
    {
        [Description("Tipo não definido")]
        TipoNaoDefinido = 0,
        [Description("Produto")]
        TipoProduto = 1,
        [Description("Convenio")]
        TipoConvenio = 2
    }
}
