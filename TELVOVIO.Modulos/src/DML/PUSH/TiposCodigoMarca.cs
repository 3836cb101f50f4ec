/*
 * Two explicitly numbered members; an unset field reads as AC, value 0.
 */
namespace TELVOVIO.Modulos.DML.PUSH
{
    public enum TiposCodigoMarca
    {
        AC = 0,
        AP = 1
    }
}
