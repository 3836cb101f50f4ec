/*
 * Read-only contract for one routine parameter, keyed by routine name and sequence number, with
 * name, description and content.
 */
using TELVOVIO.Util.Atributos;

namespace TELVOVIO.ZALRADORAcesso.DML.Interfaces
{
    public interface IParametroRotina
    {
        string NomeRotina { get; }
        int NumeroSequencial { get; }
        string NomeParametro { get; }
        string DescricaoParametro { get; }
        string Conteudo { get; }
    }
}
