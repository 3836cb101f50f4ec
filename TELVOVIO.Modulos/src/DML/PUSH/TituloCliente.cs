/*
 * Numbering starts at 1, so a default value of 0 matches no member.
 */
namespace TELVOVIO.Modulos.DML.PUSH
{
    public enum TituloCliente
    {
        Sr = 1,
        Sra = 2
    }
}
