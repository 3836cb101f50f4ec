namespace TELVOVIO.Modulos.BLL
{
    /// <summary>
    /// Define o tipo da ordenação do campo, que será visualizado na interface.
    /// </summary>
    public enum TipoOrdenacao
    {
        /// <summary>
        /// Codigo is zero, so it is this enum's default ordering.
        /// </summary>
        Codigo = 0,
        Descricao = 1
    }
}
