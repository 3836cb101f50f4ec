/*
 * Reads and saves a routine's JSON parameter records through two stored procedures, reaching the
 * database via the AcessoTabelasJD connection whose UDL follows the product type set in the
 * constructor. ListarParametrosJson maps result rows to ParametroJson items, and
 * ConsultarParametrosJson wraps that list in a ParametrosJson.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace TELVOVIO.ZALRADORAcesso.DAL.Dispatchers.ParametrosRotina
{
    using TELVOVIO.ZALRADORAcesso.DAL;
    using TELVOVIO.ZALRADORAcesso.DML;
    using TELVOVIO.ZALRADORAcesso.DML.Interfaces;
    using static TELVOVIO.ZALRADORAcesso.DML.TiposAcesso;
    using TELVOVIO.Dados;
    internal class DispatcherParametrosJson : DispatcherBaseJD
    {
        private const String PROC_PARAMETROS_JSON_CONSULTAR = "JD_SP_BPOACE_PARAMETROS_ROTINA_JSON_CONSULTAR_V1";
        private const String PROC_PARAMETROS_JSON_ATUALIZAR = "JD_SP_BPOACE_PARAMETROS_ROTINA_JSON_ATUALIZAR_V1";

        public DispatcherParametrosJson(TipoProduto pTipoAcessoProduto)
        {
            this.TipoProdutoAcesso = pTipoAcessoProduto;
        }

        public List<IParametroJson> ListarParametrosJson(String pNomeRotina)
        {
            Object[] v_chave = { pNomeRotina};
            DataSet ds = this.AcessoTabelasJD.ObterRegistros(PROC_PARAMETROS_JSON_CONSULTAR, ref v_chave);
            List<IParametroJson> lista = new List<IParametroJson>();
            // A null DataSet makes the lifted comparison false, so a null result, no tables or no
            // rows all give an empty list; a DBNull or non-string column value becomes an empty
            // string.
            if (ds?.Tables.Count > 0)
                if (ds.Tables[0].Rows.Count > 0)
                    foreach (DataRow dr in ds.Tables[0].Rows)
                        lista.Add(new ParametroJson(dr["PJNOMEROT"] as string ?? String.Empty, dr["PJJSON"] as string ?? String.Empty));

            return lista;
        }

        public ParametrosJson ConsultarParametrosJson(String pNomeRotina)
        {
            return new ParametrosJson(this.ListarParametrosJson(pNomeRotina));
        }

        public void AtualizarParametroJson(String pNomeRotina, string pBase64Json)
        {
            // The two arrays are parallel by index: @NOMEROT gets pNomeRotina and @JSON gets
            // pBase64Json, passed on unchanged as a string.
            String[] v_ParamName = { "@NOMEROT", "@JSON"}; //Passar os mesmo nomes da procedure
            Object[] v_valor = { pNomeRotina, pBase64Json };
            DbType[] v_Tipos = { DbType.String, DbType.String };
            ParameterDirection[] v_Direction = { ParameterDirection.Input, ParameterDirection.Input };
            //Gravar registro
            this.AcessoTabelasJD.ExecutarRequisicao(PROC_PARAMETROS_JSON_ATUALIZAR, v_ParamName, ref v_valor, v_Tipos, v_Direction);
        }

    }
}
