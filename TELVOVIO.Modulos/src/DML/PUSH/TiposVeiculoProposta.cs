/*
 * Two explicitly numbered members; an unset field reads as VN, value 0.
 */
namespace TELVOVIO.Modulos.DML.PUSH
{
    public enum TiposVeiculoProposta
    {
        VN = 0,
        VO = 1
    }
}
