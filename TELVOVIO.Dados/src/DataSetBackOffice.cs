/*
 * Wraps the FI_SP_SelBackOfficeV4 result so each back office column is read and written by name on
 * the current row of the first table. Every property is a string, so a DBNull column reads as an
 * empty string.
 */
using System.Data;
using TELVOVIO.Util;


namespace TELVOVIO.Dados
{
    /// <summary>
    /// This class is a strongly typed DataSet wrapper.
    /// </summary>
    class DataSetBackOffice : DataSetTipificadosBase
    {
        public string Codigo { get { return ds.Tables[0].Rows[indice]["BKCODBACK"].ToString(); }
            set { ds.Tables[0].Rows[indice]["BKCODBACK"] = value; } }
        public string Descricao { get { return ds.Tables[0].Rows[indice]["BKDESCR"].ToString(); }
            set { ds.Tables[0].Rows[indice]["BKDESCR"] = value; } }
        public string Servidor { get { return ds.Tables[0].Rows[indice]["BKSERVER"].ToString(); }
            set { ds.Tables[0].Rows[indice]["BKSERVER"] = value; } }
        /// <summary>
        /// BKDATABASE, BKPROPBACK and BKACESSOBACK are the three database names
        /// DadosParaAcessoTBack chooses among for the CDC, Autorizador and Acesso base types.
        /// </summary>
        public string DataBaseCDC { get { return ds.Tables[0].Rows[indice]["BKDATABASE"].ToString(); }
            set { ds.Tables[0].Rows[indice]["BKDATABASE"] = value; } }
        public string DataBaseAcesso { get { return ds.Tables[0].Rows[indice]["BKACESSOBACK"].ToString(); }
            set { ds.Tables[0].Rows[indice]["BKACESSOBACK"] = value; } }
        public string DataBaseAutorizador { get { return ds.Tables[0].Rows[indice]["BKPROPBACK"].ToString(); }
            set { ds.Tables[0].Rows[indice]["BKPROPBACK"] = value; } }
        public string User { get { return ds.Tables[0].Rows[indice]["BKUSER"].ToString(); }
            set { ds.Tables[0].Rows[indice]["BKUSER"] = value; } }
        /// <summary>
        /// UserCDC and Password are the values DadosParaAcessoTBack passes to UsuSenhaCrip, while
        /// User reads a different column, BKUSER.
        /// </summary>
        public string UserCDC { get { return ds.Tables[0].Rows[indice]["BKUSERBDCDC"].ToString(); }
            set { ds.Tables[0].Rows[indice]["BKUSERBDCDC"] = value; } }
        public string Password { get { return ds.Tables[0].Rows[indice]["BKSENHABDCDC"].ToString(); }
            set { ds.Tables[0].Rows[indice]["BKSENHABDCDC"] = value; } }

        public DataSetBackOffice(DataSet pDs) : base(pDs) { }
    }
}
