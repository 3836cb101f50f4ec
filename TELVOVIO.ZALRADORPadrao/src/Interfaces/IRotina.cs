/*
 * Contract for a routine entry; all members are settable, and Nivel is a string.
 */
namespace TELVOVIO.ZALRADORPadrao.Interfaces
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
