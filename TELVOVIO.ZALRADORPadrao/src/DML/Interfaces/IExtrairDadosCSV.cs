/*
 * Contract for building a DataSet for CSV export from a user login.
 */
using System.Data;

namespace TELVOVIO.ZALRADORPadrao.DML.Interfaces
{
    public interface IExtrairDadosCSV
    {
        DataSet GetDataSetToCSV(string pLoginUsuario);
    }
}
