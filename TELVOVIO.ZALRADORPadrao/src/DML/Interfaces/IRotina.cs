/*
 * Describes a routine's system, name, descriptions, menu text and level, each as a settable
 * string.
 */
namespace TELVOVIO.ZALRADORPadrao.DML.Interfaces
{
    public interface IRotina
    {
        string NomeSistema { get; set; }
        string NomeRotina { get; set; }
        string DescricaoRotina { get; set; }
        string DescricaoMenu { get; set; }
        string Nivel { get; set; }
    }
}
