/*
 * Backoffice kinds, each carrying a DescriptionAttribute. Only Indefinido has an explicit value,
 * so the rest count up from it in declaration order, from CorporateAtivo as 1 to VendorMLAtivo as
 * 14. Inserting or moving a member therefore shifts every later stored value.
 */
using System.ComponentModel;

namespace TELVOVIO.Modulos.DML
{
    public enum TipoDeBackoffice
    {
        [Description("Indefinido")]
        Indefinido = 0,

        [Description("Corporate Ativo")]
        CorporateAtivo,
        [Description("Corporate Passivo")]
        CorporatePassivo,
        [Description("Fiança Ativo")]
        FiancaAtivo,
        [Description("Fiança Passivo")]
        FiancaPassivo,
        [Description("Funcafé Ativo")]
        FuncafeAtivo,
        [Description("Funcafé Passivo")]
        FuncafePassivo,
        [Description("Repasse ME Ativo")]
        RepasseMEAtivo,
        [Description("Repasse ME Passivo")]
        RepasseMEPassivo,
        [Description("Repasse BNDES Ativo")]
        RepasseBNDESAtivo,
        [Description("Repasse BNDES Passivo")]
        RepasseBNDESPassivo,
        [Description("Corporate ME Ativo")]
        CorporateMEAtivo,
        [Description("Corporate ME Passivo")]
        CorporateMEPassivo,
        /// <summary>
        /// Up to 12, Ativo members take odd values and their Passivo partners even ones;
        /// VendorMEAtivo (13) and VendorMLAtivo (14) are both Ativo.
        /// </summary>
        [Description("Vendor ME Ativo")]
        VendorMEAtivo,
        [Description("Vendor ML Ativo")]
        VendorMLAtivo,

 
    }
}
