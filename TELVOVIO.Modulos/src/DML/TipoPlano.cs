/*
 * Three explicit values; UsaPlano is 0, so an unset field reads as UsaPlano.
 */
namespace TELVOVIO.Modulos.DML
{
    public enum TipoPlano
    {
        UsaPlano = 0,
        NaoUsaPlano = 1,
        UsaPlanoAgrupado = 2
    }
}
