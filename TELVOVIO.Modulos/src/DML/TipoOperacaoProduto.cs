/*
 * Product operation kinds, each with a DescriptionAttribute text. Only NaoDefinido is numbered, so
 * the rest count up in declaration order, from Consignado as 1 to Revisional as 20. Moving or
 * inserting a member changes every later stored value.
 */
using System.ComponentModel;

namespace TELVOVIO.Modulos.DML
{
    public enum TipoOperacaoProduto
    {
        [Description(" 0. Não Definido")]
        NaoDefinido = 00,

        [Description("1. Consignado")]
        Consignado,

        /// <summary>
        /// The number at the start of each description is not the enum value: EmprestimoCP is 2
        /// though labelled 31, and FinanciamentoVeiculos is 3 though labelled 21.
        /// </summary>
        [Description("31. Empréstimo CP")]
        EmprestimoCP,

        [Description("21. Financiamento Veículos")]
        FinanciamentoVeiculos,

        [Description("41. Financiamento Bens Diversos (Lojista)")]
        FinanciamentoBensDiversosLojista,

        [Description("32. Renegociação CP")]
        RenegociacaoCP,

        [Description("22. Renegociação Veículos")]
        RenegociacaoVeiculos,

        [Description("42. Renegociação Bens Diversos (Lojista)")]
        RenegociacaoBensDiversosLojista,

        [Description("91. Prorrogação do Vencimento")]
        ProrrogacaoVencimento,

        [Description("51. Leasing Financeiro")]
        LeasingFinanceiro,

        [Description("52. Leasing Operacional")]
        LeasingOperacional,

        [Description("53. Lease Back")]
        LeaseBack,

        [Description("54. Re-Arrendamento")]
        ReArrendamento,
        
        [Description("55. Renegociação Leasing")]
        RenegociacaoLeasing,

        [Description("56. Acordos")] 
        Acordos,

        [Description("61. Empréstimo Vendor")]
        EmprestimoVendor,

        [Description("62. Renegociação Vendor")]
        RenegociacaoVendor,

        [Description("71. Empréstimo Desconto")]
        EmprestimoDesconto,

        [Description("81. Cessão Recebiveis")]
        CessaoRecebiveis,

        [Description("23. Reimplante")]
        Reimplante,

        /// <summary>
        /// This last member has value 20 but is labelled 24.
        /// </summary>
        [Description("24. Revisional")]
        Revisional
    }
}
