using System;

namespace TELVOVIO.ZALRADORPadrao.Tipos
{
    /// <summary>
    /// Enum com os tipos de métodos da API
    /// </summary>
    public enum MetodosAPI
    {
        /// <summary>
        /// Zero is the default value, so any method left unset reads as NaoDefinido.
        /// </summary>
        NaoDefinido = 0,
        Post = 1,
        Put = 2,
        Patch = 3,
        Delete = 4,
        Get = 5,
    }
}
