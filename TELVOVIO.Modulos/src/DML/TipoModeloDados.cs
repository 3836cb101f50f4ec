using System.ComponentModel;

namespace TELVOVIO.Modulos.DML
{
    /// <summary>
    /// Tipo de Modelo de Dados de uma Operação de Crédito. Referente a atributo "MODELO_CHAVE" da tabela "PRODUTO".
    /// </summary>
    public enum TipoModeloDados
    {
        /// <summary>
        /// The numeric value is what the MODELO_CHAVE attribute holds, so the numbers must match
        /// the stored codes.
        /// </summary>
        [Description("Indefinido")]
        Indefinido = 0,

        [Description("CDC")]
        CDC = 1,

        [Description("GV")]
        GV = 2,

        [Description("LEASING")]
        LEASING = 3,

        [Description("ATACADO ME")]
        ATACADO_ME = 4
    }
}
