/*
 * Two-way choice numbered implicitly, so Selecao is 0 (the default) and Rejeicao is 1.
 */
namespace TELVOVIO.Modulos.BLL
{
    public enum TipoAtribuicao
    {
        Selecao,
        Rejeicao
    }
}
