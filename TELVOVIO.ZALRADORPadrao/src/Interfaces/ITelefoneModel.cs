/*
 * Contract for a phone number split into DDD and number, with type and carrier enums.
 */
using TELVOVIO.ZALRADORPadrao.Tipos;

namespace TELVOVIO.ZALRADORPadrao.Interfaces
{
    public interface ITelefoneModel
    {
        TipoTelefone TipoTelefone { get; set; }

        string DDD { get; set; }

        string NumeroTelefone { get; set; }

        TipoOperadora Operadora { get; set; }
    }
}
