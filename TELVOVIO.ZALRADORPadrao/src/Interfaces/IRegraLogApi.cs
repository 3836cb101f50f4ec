/*
 * Read-only rule pairing an endpoint with an integer Nivel.
 */
namespace TELVOVIO.ZALRADORPadrao.Interfaces
{
    public interface IRegraLogApi
    {
        string Endpoint { get; }
        int Nivel { get; }
    }
}
