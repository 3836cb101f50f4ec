/*
 * Exposes the columns of the first table of a DataSet, as returned by FI_SP_SelAmbienteV2, as
 * typed read/write properties on the row that the base class selects with indice.
 */
using System;
using System.Data;
using TELVOVIO.Util;


namespace TELVOVIO.Dados
{
    /// <summary>
    /// This class is a strongly typed DataSet wrapper.
    /// </summary>
    public class DataSetAmbiente : DataSetTipificadosBase
    {
        /// <summary>
        /// Convert.ToInt32 and Convert.ToDateTime throw InvalidCastException on a DBNull column,
        /// while the string properties turn DBNull into an empty string.
        /// </summary>
        public int Id { get { return Convert.ToInt32(ds.Tables[0].Rows[indice]["AMID"]); }
            set { ds.Tables[0].Rows[indice]["AMID"] = value; } }
        public string Descricao { get { return ds.Tables[0].Rows[indice]["AMDESCR"].ToString(); }
            set { ds.Tables[0].Rows[indice]["AMDESCR"] = value; } }
        public string ResponsavelCadastro { get { return ds.Tables[0].Rows[indice]["AMRESPCAD"].ToString(); }
            set { ds.Tables[0].Rows[indice]["AMRESPCAD"] = value; } }
        public DateTime DataCadastro { get { return Convert.ToDateTime(ds.Tables[0].Rows[indice]["AMDTCAD"]); }
            set { ds.Tables[0].Rows[indice]["AMDTCAD"] = value; } }
        public string ResponsavelManutencao { get { return ds.Tables[0].Rows[indice]["AMULTMANUT"].ToString(); }
            set { ds.Tables[0].Rows[indice]["AMULTMANUT"] = value; } }
        public DateTime DataManutencao { get { return Convert.ToDateTime(ds.Tables[0].Rows[indice]["AMDTMANUT"]); }
            set { ds.Tables[0].Rows[indice]["AMDTMANUT"] = value; } }

        /// <summary>
        /// The DataSet is handed unchanged to DataSetTipificadosBase, from which ds and indice are
        /// inherited.
        /// </summary>
        public DataSetAmbiente(DataSet pDs) : base(pDs) {}
    }
}
