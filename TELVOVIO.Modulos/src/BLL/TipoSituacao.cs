namespace TELVOVIO.Modulos.BLL
{
    /// <summary>
    /// Define o tipo de situação do campo, que será visualizado na interface.
    /// </summary>
    public enum TipoSituacao
    {
        /// <summary>
        /// Considera que o campo da tabela será alterado.
        /// </summary>
        Inclusao = 0,
        /// <summary>
        /// Desconsidera que o campo da tabela será alterado.
        /// </summary>
        Alteracao = 1
    }
}
