/*
 * Explicit values 0 to 3; Todas is 0, so an unset field reads as Todas.
 */
namespace TELVOVIO.Modulos.DML
{
    public enum TipoVisualizacao
    {
        Todas = 0,
        Nenhuma = 1,
        ProprioUsuario = 2,
        Fase = 3
    }
}
