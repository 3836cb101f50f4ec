/*
 * Explicit values 0 to 2; an unset field reads as NaoDefinido.
 */
namespace TELVOVIO.Modulos.DML
{
    public enum TipoVeiculo
    {
        NaoDefinido = 0,
        VeicNovo = 1,
        VeicUsado = 2
    }
}
