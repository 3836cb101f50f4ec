using System.Data;

namespace TELVOVIO.ZALRADORPadrao.Interfaces
{
    /// <summary>
    /// Utilizado para extrair informações do servidor AWS S3 Bucket
    /// </summary>
    public interface IExtrairDadosCSV
    {
        /// <summary>
        /// Exporta os arquivos do StopCode do S3Bucket para o DataSet
        /// </summary>
        /// <param name="pLoginUsuario">Indica o login do usuario que solicitou o método</param>
        /// <returns>Retorna o dataset com <see cref="StopCode"/></returns>
        DataSet GetDataSetToCSV(string pLoginUsuario);
    }
}
