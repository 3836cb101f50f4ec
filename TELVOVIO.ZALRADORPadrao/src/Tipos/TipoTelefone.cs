/*
 * Phone type enum numbered 1 to 5, each member carrying matching DefaultValue and Description
 * strings. No member is 0, so default(TipoTelefone) matches none of them.
 */
using System.ComponentModel;

namespace TELVOVIO.ZALRADORPadrao.Tipos
{
    /// <summary>
    /// Tipos de telefone
    /// </summary>
    public enum TipoTelefone
    {
        [DefaultValue("Residencial")]
        [Description("Residencial")]
        Residencial = 1,

        [DefaultValue("Comercial")]
        [Description("Comercial")]
        Comercial = 2,

        [DefaultValue("Celular")]
        [Description("Celular")]
        Celular = 3,

        [DefaultValue("Recado")]
        [Description("Recado")]
        Recado = 4,

        [DefaultValue("Referencia")]
        [Description("Referencia")]
        Referencia = 5
    }
}
