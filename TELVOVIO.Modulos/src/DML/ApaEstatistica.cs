/*
 * Declares two enums whose members each carry a DefaultValue and a Description equal to the
 * member's own name, so code reading either attribute gets that name as text. Neither enum sets
 * explicit numbers, so values follow declaration order from 0, and inserting or reordering members
 * changes the numbers of those that follow.
 */
namespace TELVOVIO.Modulos.DML
{
    /// <summary>
    /// Three members with the values 0, 1 and 2 in the order shown.
    /// </summary>
    public enum EnumSigla
    {
        [System.ComponentModel.DefaultValue("BP")]
        [System.ComponentModel.Description("BP")]
        BP,
        [System.ComponentModel.DefaultValue("TB")]
        [System.ComponentModel.Description("TB")]
        TB,
        [System.ComponentModel.DefaultValue("BT")]
        [System.ComponentModel.Description("BT")]
        BT
    };

    /// <summary>
    /// Eleven members with the values 0 to 10 in the order shown, so adding one anywhere but the
    /// end renumbers the rest.
    /// </summary>
    public enum EnumAlias
    {
        [System.ComponentModel.DefaultValue("BPOCONSIG")]
        [System.ComponentModel.Description("BPOCONSIG")]
        BPOCONSIG,
        [System.ComponentModel.DefaultValue("BPOBACKEND")]
        [System.ComponentModel.Description("BPOBACKEND")]
        BPOBACKEND,
        [System.ComponentModel.DefaultValue("BPOACESSO")]
        [System.ComponentModel.Description("BPOACESSO")]
        BPOACESSO,
        [System.ComponentModel.DefaultValue("BPOACECARTAO")]
        [System.ComponentModel.Description("BPOACECARTAO")]
        BPOACECARTAO,
        [System.ComponentModel.DefaultValue("BPOACECONSIG")]
        [System.ComponentModel.Description("BPOACECONSIG")]
        BPOACECONSIG,
        [System.ComponentModel.DefaultValue("BPOCARTAO")]
        [System.ComponentModel.Description("BPOCARTAO")]
        BPOCARTAO,
        [System.ComponentModel.DefaultValue("BPOCMSS")]
        [System.ComponentModel.Description("BPOCMSS")]
        BPOCMSS,
        [System.ComponentModel.DefaultValue("BPOVEIC")]
        [System.ComponentModel.Description("BPOVEIC")]
        BPOVEIC,
        [System.ComponentModel.DefaultValue("LANLALOR")]
        [System.ComponentModel.Description("LANLALOR")]
        LANLALOR,
        [System.ComponentModel.DefaultValue("BPOACEVEIC")]
        [System.ComponentModel.Description("BPOACEVEIC")]
        BPOACEVEIC,
        [System.ComponentModel.DefaultValue("BPOCONTABIL")]
        [System.ComponentModel.Description("BPOCONTABIL")]
        BPOCONTABIL
    };
}
