namespace TELVOVIO.Dados
{
    /// <summary>
    /// Origem da string de conexão com a base de dados.
    /// </summary>
    public interface IDadosParaLogin
    {
        string StringConexao();
    }
}
