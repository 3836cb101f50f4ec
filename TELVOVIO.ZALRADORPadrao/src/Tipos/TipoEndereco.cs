using System;
using System.ComponentModel;

namespace TELVOVIO.ZALRADORPadrao.Tipos
{
    /// <summary>
    /// Enum de Tipo de Endereco
    /// </summary>
    public enum TipoEndereco
    {
        /// <summary>
        /// Endereco Residencial
        /// </summary>
        [Description("Residencial")]
        Residencial = 1,

        /// <summary>
        /// Endereco Comercial
        /// </summary>
        [Description("Comercial")]
        Comercial = 2,

        /// <summary>
        /// Endereco Cobranca
        /// </summary>
        [Description("Cobranca")]
        Cobranca = 3
    }
}
