/*
 * Read-only pair of a routine name and a JSON payload held as Base64 text.
 */
namespace TELVOVIO.ZALRADORAcesso.DML.Interfaces
{
    public interface IParametroJson
    {
        string NomeRotina { get; }
        string Base64Json { get; }
    }
}
