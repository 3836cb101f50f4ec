using System.Data;

namespace TELVOVIO.Dados
{
    /// <summary>
    /// Acesso a uma base de dados por procedures.
    /// </summary>
    public interface IDALDados
    {
        /// <summary>
        /// Executa a procedure com os valores na ordem dos seus parâmetros; os valores de saída
        /// voltam em pValor e o retorno é o código de retorno da procedure.
        /// </summary>
        int ExecuteCmd(string pProcName, ref object[] pValor);

        /// <summary>
        /// Como ExecuteCmd, devolvendo os resultados da procedure.
        /// </summary>
        DataSet GetDataSet(string pProcName, ref object[] pValor);

        /// <summary>
        /// Executa a procedure com os parâmetros nomeados; os valores de saída voltam em pValor.
        /// </summary>
        void ExecuteCmdSemValidacao(string pProcName, string[] pParamName, ref object[] pValor, DbType[] pTipo, ParameterDirection[] pDirecao);

        void BeginTrans();
        void Commit();
        void Rollback();
    }
}
