using System.ComponentModel;

namespace TELVOVIO.ZALRADORAcesso.DML
{
    /// <summary>
    /// Tipos do ZALRADORAcesso e seus conversores.
    /// </summary>
    public static class TiposAcesso
    {
        #region TipoProduto
        /// <summary>
        /// Produto de acesso; os valores seguem TELVOVIO.Modulos.DML.TiposSistema. Qualquer outro valor usa a base do consignado.
        /// </summary>
        public enum TipoProduto
        {
            [Description("Cartão Consignado")]
            CartaoConsignado = 2,
            [Description("Financiamento de Veículos")]
            FinanciamentoVeiculos = 3
        };

        /// <summary>
        /// Converter o inteiro (configuração "Produto") para enum
        /// </summary>
        /// <param name="pTipoProduto"></param>
        /// <returns></returns>
        public static TipoProduto ConverterTipoProduto(int pTipoProduto)
        {
            return (TipoProduto)pTipoProduto;
        }
        #endregion
    }
}
