namespace TELVOVIO.Dados
{
    /// <summary>
    /// Tipo do banco de dados (cliente ADO.NET usado pela DALDados).
    /// </summary>
    public enum tpCliDB
    {
        /// <summary>
        /// SQL Server (Microsoft.Data.SqlClient); é o padrão.
        /// </summary>
        SQL,
        /// <summary>
        /// MySQL / MariaDB (MySqlConnector).
        /// </summary>
        MySQL
    }

    /// <summary>
    /// Tipo do cliente que acessa a base de dados.
    /// </summary>
    public enum tpcliac
    {
        DESKTOP,
        WEB
    }

    /// <summary>
    /// Base de dados de um BackOffice.
    /// </summary>
    public enum tpBaseConexao
    {
        CDC,
        Autorizador,
        Acesso
    }
}
