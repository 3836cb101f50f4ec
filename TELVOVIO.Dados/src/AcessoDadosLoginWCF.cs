/*
 * Implements IDadosParaLogin by returning the connection string handed to its constructor, exactly
 * as given, with no lookup.
 */
namespace TELVOVIO.Dados
{
    internal class AcessoDadosLoginWCF : IDadosParaLogin
    {
        private string stringConexao = string.Empty;

        public AcessoDadosLoginWCF(string pStringConexao)
        {
            stringConexao = pStringConexao;
        }

        public string StringConexao()
        {
            return stringConexao;
        }
    }
}
