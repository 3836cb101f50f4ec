/*
 * Lists the reasons an agency or account check can fail; the validator passes one of these values
 * to DML.EnumUtil to build its error message.
 */
using System.ComponentModel;

namespace TELVOVIO.Modulos.BLL
{
    /// <summary>
    /// Erros de validação de agência e conta corrente.
    /// </summary>
    public enum ErroAgenciaConta
    {
        [Description("Conta Corrente inválida.")]
        ContaCorrenteInvalida = 0,
        [Description("Dígito da conta corrente inválido.")]
        DVContaInvalido = 1,
        [Description("Agência inválida.")]
        AgenciaInvalida = 2,
        [Description("Dígito da agência inválido.")]
        DvAgenciaInvalido = 3,
        /// <summary>
        /// Raised by the per-bank routines when too few characters are present to weight, not by
        /// the length limits.
        /// </summary>
        [Description("Configurações bancárias inválidas.")]
        ConfigBancariasInvalidas = 4
    }
}
