/*
 * Builds a fresh single-table DataSet of state codes for list controls to bind to. The one method
 * defines two string columns, adds one row per state in a fixed order, and then wraps the table in
 * the DataSet.
 */
using System;
using System.Data;
namespace TELVOVIO.Util
{

	/// <summary>
	/// Builds data sources for list controls.
	/// </summary>
	public class DispatcherUtil
	{

        /// <summary>
        /// Returns a single-table DataSet of the 27 state codes, in alphabetical order. Code and
        /// description both hold the code, because the source list has no full names.
        /// </summary>
        public static DataSet ListaDeEstados() {
            // A new DataSet and DataTable are created on each call, so one caller's edits never
            // reach another caller's copy.
            DataSet dados = new DataSet();
            DataTable dtTable1 = new DataTable();

            // Rows below are added by position, so this column order decides which value lands in
            // Codigo and which in Descricao.
            dtTable1.Columns.Add("Codigo", Type.GetType("System.String"));
            dtTable1.Columns.Add("Descricao", Type.GetType("System.String"));

            // The order of these calls is the order a bound control shows, because nothing sorts
            // the table afterwards.
            dtTable1.Rows.Add(new object[] { Estado.AC, Estado.AC });
            dtTable1.Rows.Add(new object[] { Estado.AL, Estado.AL });
            dtTable1.Rows.Add(new object[] { Estado.AM, Estado.AM });
            dtTable1.Rows.Add(new object[] { Estado.AP, Estado.AP });
            dtTable1.Rows.Add(new object[] { Estado.BA, Estado.BA });
            dtTable1.Rows.Add(new object[] { Estado.CE, Estado.CE });
            dtTable1.Rows.Add(new object[] { Estado.DF, Estado.DF });
            dtTable1.Rows.Add(new object[] { Estado.ES, Estado.ES });
            dtTable1.Rows.Add(new object[] { Estado.GO, Estado.GO });
            dtTable1.Rows.Add(new object[] { Estado.MA, Estado.MA });
            dtTable1.Rows.Add(new object[] { Estado.MG, Estado.MG });
            dtTable1.Rows.Add(new object[] { Estado.MS, Estado.MS });
            dtTable1.Rows.Add(new object[] { Estado.MT, Estado.MT });
            dtTable1.Rows.Add(new object[] { Estado.PA, Estado.PA });
            dtTable1.Rows.Add(new object[] { Estado.PB, Estado.PB });
            dtTable1.Rows.Add(new object[] { Estado.PE, Estado.PE });
            dtTable1.Rows.Add(new object[] { Estado.PI, Estado.PI });
            dtTable1.Rows.Add(new object[] { Estado.PR, Estado.PR });
            dtTable1.Rows.Add(new object[] { Estado.RJ, Estado.RJ });
            dtTable1.Rows.Add(new object[] { Estado.RN, Estado.RN });
            dtTable1.Rows.Add(new object[] { Estado.RO, Estado.RO });
            dtTable1.Rows.Add(new object[] { Estado.RR, Estado.RR });
            dtTable1.Rows.Add(new object[] { Estado.RS, Estado.RS });
            dtTable1.Rows.Add(new object[] { Estado.SC, Estado.SC });
            dtTable1.Rows.Add(new object[] { Estado.SE, Estado.SE });
            dtTable1.Rows.Add(new object[] { Estado.SP, Estado.SP });
            dtTable1.Rows.Add(new object[] { Estado.TO, Estado.TO });
            

            // The table is added unnamed, so callers must reach it by index 0.
            dados.Tables.Add(dtTable1);

            // The table now belongs to this DataSet, so adding it to a second DataSet throws
            // unless it is removed or copied first.
            return dados;
        }
    }
}
