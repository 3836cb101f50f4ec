/*
 * Read-only contract that reports only whether the API is available.
 */
namespace TELVOVIO.ZALRADORPadrao.Interfaces
{
    public interface IApiLog
    {
        bool APIDisponivel { get; }
    }
}
