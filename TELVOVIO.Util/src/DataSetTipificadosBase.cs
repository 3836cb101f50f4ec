/*
 * Wraps a DataSet and reads or writes fields of its first table at a cursor, indice, which indexes
 * that table's DefaultView. Callers set indice and then call the getters and setters. A DBNull
 * read becomes null, a default or an empty string, depending on the getter.
 */
using System;
using System.Data;
namespace TELVOVIO.Util
{
	public class DataSetTipificadosBase
	{

		protected DataSet ds = null;
		public int indice;

		public DataSet DataSet
		{
			get
			{
				return ds;
			}
		}

		public int Count
		{
			get
			{
				// A null DataSet, or one with no tables, counts as empty.
				if (ds != null && ds.Tables.Count > 0)
				{
					return ds.Tables[0].DefaultView.Count;
				}
				else
				{
					return 0;
				}
			}
		}

		public DataSetTipificadosBase(DataSet pDs)
		{
			ds = pDs;
			indice = 0;
		}

		public void CopiarLinhaParaDataSet(DataRow pOrigem, int pIndice)
		{
			// pIndice indexes Rows in table order, while the getters and setters use view order;
			// the two differ once the view is sorted or filtered.
			DataRow linha = ds.Tables[0].Rows[pIndice];
			for (int i = 0; i < pOrigem.Table.Columns.Count; i++)
			{
				// Columns are matched by name; source columns missing here are skipped.
				var indice = linha.Table.Columns.IndexOf(pOrigem.Table.Columns[i].ColumnName);
				if (indice >= 0)
				{
					linha[indice] = pOrigem[i];
				}
			}
		}

		public void NovaLinhaNoFinal()
		{
			ds.Tables[0].Rows.Add(ds.Tables[0].NewRow());
		}

		public void NovaLinhaNoFinalEReposiciona()
		{
			ds.Tables[0].Rows.Add(ds.Tables[0].NewRow());
			// The last view position is the new row only when the view has no sort or filter.
			indice = Count -1;
		}

		public void NovaLinhaNoInicio()
		{
			ds.Tables[0].Rows.InsertAt(ds.Tables[0].NewRow(), 0);
		}

		public void ExcluirTodasAsLinhas()
		{
			ds.Tables[0].Rows.Clear();
		}

		public object GetConteudo(string pNomeCampo)
		{
			if (ds.Tables[0].DefaultView[indice][pNomeCampo] == DBNull.Value)
			{
				return null;
			}
			return ds.Tables[0].DefaultView[indice][pNomeCampo];
		}
		
		public double GetConteudoDouble(string pNomeCampo)
		{
            return GetConteudoDouble(pNomeCampo, 0);
		}

        public double GetConteudoDouble(string pNomeCampo, double pDefault)
        {
            double rc = pDefault;

            // TryParse sets rc to 0 on failure, so the default is assigned again. DBNull converts
            // to empty text and so also gets the default.
            if (!Double.TryParse(ds.Tables[0].DefaultView[indice][pNomeCampo].ToString(), out rc))
            {
                rc = pDefault;
            }
            return rc;
        }
		
		public int GetConteudoInt(string pNomeCampo)
		{
			return GetConteudoInt(pNomeCampo, 0);
		}

        public int GetConteudoInt(string pNomeCampo, int pDefault)
        {
            int rc = pDefault;

            if (!Int32.TryParse(ds.Tables[0].DefaultView[indice][pNomeCampo].ToString(), out rc))
            {
                rc = pDefault;
            }
            return rc;
        }

		public DateTime GetConteudoDateTime(string pNomeCampo)
		{
			return GetConteudoDateTime(pNomeCampo, DateTime.MinValue);
		}

        public DateTime GetConteudoDateTime(string pNomeCampo, DateTime pDefault)
        {
            DateTime rc = pDefault;

            if (!DateTime.TryParse(ds.Tables[0].DefaultView[indice][pNomeCampo].ToString(), out rc))
            {
                rc = pDefault;
            }
            return rc;
        }
		
		public string GetConteudoString(string pNomeCampo)
		{
			return ds.Tables[0].DefaultView[indice][pNomeCampo].ToString();
		}

		public void SetConteudo(string pNomeCampo, object pConteudo)
		{
			// A null value is stored as DBNull in the view entry's row.
			if (pConteudo != null)
			{
				ds.Tables[0].DefaultView[indice].Row[pNomeCampo] = pConteudo;
			} else {
				ds.Tables[0].DefaultView[indice].Row[pNomeCampo] = System.DBNull.Value;
			}
		}
	}
}
