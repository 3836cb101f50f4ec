/*
 * Reads and writes AlcadaEsteira records through named stored procedures, packing each call's
 * arguments into an object array in the order the procedure expects. Writes go through
 * ExecutarRequisicao and reads through ObterRegistros, and every returned row is mapped by
 * PreencherDataSetAlcadaEsteira, so single lookups, full lists and paged lists share one row
 * layout. Enum arguments are turned into stored codes by the TiposAcesso converters, and the
 * string overloads of those converters turn the codes back into enums. The paged list and its
 * count call the same procedure and differ only in the flag and paging arguments.
 */
using System;
using TELVOVIO.ZALRADORAcesso.DML;
using static TELVOVIO.ZALRADORAcesso.DML.TiposAcesso;
using TELVOVIO.Util.Extenssoes.DML;
namespace TELVOVIO.ZALRADORAcesso.DAL
{
    internal class DispatcherAlcadaEsteira : DispatcherBaseJD
    {
        //constantes definidoras de StoredProcedures
        private const string PROC_ALCADAESTEIRA_INCLUIR = "JD_SP_BPOACE_ALCADASESTEIRA_INCLUIR";
        private const string PROC_ALCADAESTEIRA_ALTERAR = "JD_SP_BPOACE_ALCADASESTEIRA_ALTERAR";
        private const string PROC_ALCADAESTEIRA_LISTA_PAG = "JD_SP_BPOACE_ALCADASESTEIRA_LISTA_PAG";
        private const string PROC_ALCADAESTEIRA_LISTA = "JD_SP_BPOACE_ALCADASESTEIRA_LISTA";
        private const string PROC_ALCADAESTEIRA_CONSULTAR = "JD_SP_BPOACE_ALCADASESTEIRA_CONSULTAR";

        /// <summary>
        /// Keeps the product type in the inherited TipoProdutoAcesso member.
        /// </summary>
        public DispatcherAlcadaEsteira(TipoProduto pTipoAcessoProduto) { TipoProdutoAcesso = pTipoAcessoProduto; }
        public Int32 IncluirAlcadaEsteira(String pNomeAlcada,
                                          TipoCalculoAlcada pTipoCalculoAlcada,
                                          double pValorAlcada,
                                          String pFases,
                                          TipoAcessoUsuario pTipoAcessoAlcada,
                                          Int32 pCodigoUsuario)
        {
            // The array order must match the procedure's parameter order. The trailing 0 fills the
            // slot that is read after the call and returned as the method's Int32 result: the
            // array has eight items, so aParametros[7] is read. The creation date comes from
            // DateTime.Now on this machine, not from the caller.
            object[] aParametros = new object[] { 
                pNomeAlcada,
                TiposAcesso.ConverterTipoCalculoAlcada(pTipoCalculoAlcada), 
                pValorAlcada, 
                pFases,
                TiposAcesso.ConverterTipoAcessoUsuario(pTipoAcessoAlcada), 
                pCodigoUsuario, 
                DateTime.Now, 
                0
            };
            AcessoTabelasJD.ExecutarRequisicao(PROC_ALCADAESTEIRA_INCLUIR, ref aParametros);
            // aParametros is passed by ref, so this reads whatever array the call leaves behind.
            // Length - 1 keeps the read on the last slot even if more parameters are added before
            // it.
            return Convert.ToInt32(aParametros[aParametros.Length - 1]);
        }

        public void AlterarAlcadaEsteira(Int32 pCodigoAlcada,
                                         String pNomeAlcada,
                                         TipoCalculoAlcada pTipoCalculoAlcada,
                                         double pValorAlcada,
                                         String pFases,
                                         TipoAcessoUsuario pTipoAcessoAlcada,
                                         Int32 pCodigoUsuario)
        {
            // Uses the insert's layout with the record code in front and no trailing slot, so
            // nothing is read back. DateTime.Now is stamped again on every change.
            object[] aParametros = new object[] { 
                pCodigoAlcada, 
                pNomeAlcada,
                TiposAcesso.ConverterTipoCalculoAlcada(pTipoCalculoAlcada), 
                pValorAlcada, 
                pFases,
                TiposAcesso.ConverterTipoAcessoUsuario(pTipoAcessoAlcada), 
                pCodigoUsuario, 
                DateTime.Now 
            };
            AcessoTabelasJD.ExecutarRequisicao(PROC_ALCADAESTEIRA_ALTERAR, ref aParametros);
        }
        
        /// <summary>
        /// Returns null when the procedure yields no table or an empty first table. Otherwise only
        /// the first row is mapped and any extra rows are ignored.
        /// </summary>
        public AlcadaEsteira ConsultarAlcada(Int32 pCodigoAlcada)
        {
            AlcadaEsteira oAlcada = null;
            object[] aParametros = new object[] { pCodigoAlcada };
            var dsResult = AcessoTabelasJD.ObterRegistros(PROC_ALCADAESTEIRA_CONSULTAR, ref aParametros);
            if (dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0)
            {
                oAlcada = new AlcadaEsteira();
                oAlcada = PreencherDataSetAlcadaEsteira(dsResult.Tables[0].Rows[0]);
            }
            return oAlcada;
        }

        /// <summary>
        /// Filters by the access type's stored code. When nothing matches it returns null rather
        /// than an empty collection, so callers must check for null.
        /// </summary>
        public AlcadasEsteira ConsultarListaAlcadas(TipoAcessoUsuario pTipoAcessoUsuario)
        {
            AlcadasEsteira oAlcadas = null;
            object[] aParametros = new object[] { TiposAcesso.ConverterTipoAcessoUsuario(pTipoAcessoUsuario) };
            var dsResult = AcessoTabelasJD.ObterRegistros(PROC_ALCADAESTEIRA_LISTA, ref aParametros);
            if (dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0)
            {
                oAlcadas = new AlcadasEsteira();
                foreach (System.Data.DataRow dr in dsResult.Tables[0].Rows)
                {
                    oAlcadas.Add(PreencherDataSetAlcadaEsteira(dr));
                }
            }
            return oAlcadas;
        }

        /// <summary>
        /// Fetches one page: "N" with the start row and row limit asks for rows, and the final 0
        /// fills the slot that the count call reads. Like the other list methods in this class, it
        /// returns null when there are no rows.
        /// </summary>
        public AlcadasEsteira ConsultarAlcadas_ListaPaginada(String pNomeAlcada, int pStartRow, int pMaxRows)
        {
            AlcadasEsteira oAlcadas = null;
            object[] aParametros = new object[] { pNomeAlcada, "N", pStartRow, pMaxRows, 0 };
            var dsResult = AcessoTabelasJD.ObterRegistros(PROC_ALCADAESTEIRA_LISTA_PAG, ref aParametros);
            if (dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0)
            {
                oAlcadas = new AlcadasEsteira();
                foreach (System.Data.DataRow dr in dsResult.Tables[0].Rows)
                {
                    oAlcadas.Add(PreencherDataSetAlcadaEsteira(dr));
                }
            }
            return oAlcadas;
        }

        /// <summary>
        /// Count companion of the paged list: it uses the same procedure and name filter, but
        /// passes "S" with zero paging values. The total is read from the last slot after the call,
        /// which is aParametros[4] in this five-item array.
        /// </summary>
        public Int32 ConsultarAlcadas_QtdListaPaginada(String pNomeAlcada)
        {
            object[] aParametros = new object[] { pNomeAlcada, "S", 0, 0, 0 };
            AcessoTabelasJD.ExecutarRequisicao(PROC_ALCADAESTEIRA_LISTA_PAG, ref aParametros);
            return Convert.ToInt32(aParametros[aParametros.Length - 1]);
        }

        /// <summary>
        /// Maps one row by column name. A DBNull in the integer, double or date columns makes
        /// Convert throw. AEFASES is split on ';', so "1;3" gives two phases and an empty string
        /// gives one empty entry. The type columns go through the string overloads of the
        /// TiposAcesso converters.
        /// </summary>
        private AlcadaEsteira PreencherDataSetAlcadaEsteira(System.Data.DataRow dr)
        {
            AlcadaEsteira oAlcada = new AlcadaEsteira();
            oAlcada.CodigoAlcada = Convert.ToInt32(dr["AECODALC"]);
            oAlcada.Sequencial = Convert.ToInt32(dr["AENRSEQ"]);
            oAlcada.NomeAlcada = Convert.ToString(dr["AENOMEALC"]);
            oAlcada.TipoDeCalculo = TiposAcesso.ConverterTipoCalculoAlcada(Convert.ToString(dr["AETPVLRALC"]));
            oAlcada.ValorAlcada = Convert.ToDouble(dr["AEVLRALC"]);
            oAlcada.Fases = Convert.ToString(dr["AEFASES"]).Split(';');
            oAlcada.TipoAcessoAlcada = TiposAcesso.ConverterTipoAcessoUsuario(Convert.ToString(dr["AETPACESSO"]));
            oAlcada.DataDeCadastro = Convert.ToDateTime(dr["AEDTCAD"]);
            oAlcada.CodigoUsuarioInclusao = Convert.ToInt32(dr["AEUSUCAD"]);
            return oAlcada;
        }
    }
}
