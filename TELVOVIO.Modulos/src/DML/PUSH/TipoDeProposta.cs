/*
 * Two explicitly numbered members; an unset field reads as CDC, value 0.
 */
namespace TELVOVIO.Modulos.DML.PUSH
{
    public enum TipoDeProposta
    {
        CDC = 0,
        Leasing = 1
    }
}
