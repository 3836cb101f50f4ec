/*
 * Gives typed access to the TA columns in the first table of a DataSet, such as those listed for
 * FI_SP_SelDescInstalac, reading and writing the row chosen by indice. All properties are strings,
 * so a DBNull value reads as an empty string. A setter only assigns the value in the DataRow.
 */
using System.Data;
using TELVOVIO.Util;


namespace TELVOVIO.Dados
{
    /// <summary>
    /// This class is a strongly typed DataSet wrapper.
    /// </summary>
    public class DataSetInstalacao : DataSetTipificadosBase
    {
        public string Codigo { get { return ds.Tables[0].Rows[indice]["TAIDAMB"].ToString(); }
            set { ds.Tables[0].Rows[indice]["TAIDAMB"] = value; } }
        public string Alias { get { return ds.Tables[0].Rows[indice]["TAALIAS"].ToString(); }
            set { ds.Tables[0].Rows[indice]["TAALIAS"] = value; } }
        public string Descricao { get { return ds.Tables[0].Rows[indice]["TALIASDESCR"].ToString(); }
            set { ds.Tables[0].Rows[indice]["TALIASDESCR"] = value; } }
        public string Servidor { get { return ds.Tables[0].Rows[indice]["TANMSERV"].ToString(); }
            set { ds.Tables[0].Rows[indice]["TANMSERV"] = value; } }
        public string DataBase { get { return ds.Tables[0].Rows[indice]["TANMBD"].ToString(); }
            set { ds.Tables[0].Rows[indice]["TANMBD"] = value; } }
        public string User { get { return ds.Tables[0].Rows[indice]["TAUSRBD"].ToString(); }
            set { ds.Tables[0].Rows[indice]["TAUSRBD"] = value; } }
        /// <summary>
        /// Password returns the TASENHABD value as stored in the row, while the connection builders
        /// pass stored passwords through UsuSenhaCrip before use.
        /// </summary>
        public string Password { get { return ds.Tables[0].Rows[indice]["TASENHABD"].ToString(); }
            set { ds.Tables[0].Rows[indice]["TASENHABD"] = value; } }
        public string Owner { get { return ds.Tables[0].Rows[indice]["TAOWNERBD"].ToString(); }
            set { ds.Tables[0].Rows[indice]["TAOWNERBD"] = value; } }
        public string LinkedServer { get { return ds.Tables[0].Rows[indice]["TANMLKSERV"].ToString(); }
            set { ds.Tables[0].Rows[indice]["TANMLKSERV"] = value; } }

        public DataSetInstalacao(DataSet pDs) : base(pDs) { }
    }
    
}
