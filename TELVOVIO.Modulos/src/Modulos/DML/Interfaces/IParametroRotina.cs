/*
 * Describes one routine parameter: routine name, sequence number, parameter name, description and
 * content, all read-write.
 */
namespace TELVOVIO.Modulos.Modulos.DML.Interfaces
{
    public interface IParametroRotina
    {
        string NomeRotina { get; set; }
        int Sequencial { get; set; }
        string NomeParametro { get; set; }
        string DescricaoParametro { get; set; }
        string ConteudoParametro { get; set; }
    }
}
