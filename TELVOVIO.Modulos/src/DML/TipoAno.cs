/*
 * Three explicit values; an unset field reads as NaoDefinido, value 0.
 */
namespace TELVOVIO.Modulos.DML
{
    public enum TipoAno
    {
        NaoDefinido = 0,
        Modelo = 1,
        Fabricacao = 2
    }
}
