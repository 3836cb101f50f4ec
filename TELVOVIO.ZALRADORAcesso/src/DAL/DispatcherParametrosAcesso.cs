/*
 * Loads and saves a ParametrosAcesso through two stored procedures. Consultar copies columns into
 * the object and keeps the object's defaults where the numeric columns are DBNull. Atualizar does
 * the reverse: it turns null numeric properties into DBNull.Value and the
 * ExpiraSenhaPrimeiroAcesso flag into "S" or "N".
 */
using System;
using TELVOVIO.ZALRADORAcesso.DML;
using static TELVOVIO.ZALRADORAcesso.DML.TiposAcesso;

namespace TELVOVIO.ZALRADORAcesso.DAL
{
    internal class DispatcherParametrosAcesso : DispatcherBaseJD
    {
        //constantes definidoras de StoredProcedures
        private const string PROC_ATUALIZAR_PARAMETROS  = "JD_SP_BPOACE_PARAMETROS_ATUALIZAR_V3";
        private const string PROC_CONSULTAR_PARAMETROS  = "JD_SP_BPOACE_PARAMETROS_CONSULTAR_V2";
        public DispatcherParametrosAcesso(TipoProduto pTipoAcessoProduto) { TipoProdutoAcesso = pTipoAcessoProduto; }
        public ParametrosAcesso Consultar()
        {
            ParametrosAcesso oPar = new ParametrosAcesso();
            object[] aParametros = new object[] { };
            // No arguments are sent. If the first table has several rows, each overwrites the last
            // and the final row wins. With no rows, a new ParametrosAcesso with its defaults is
            // returned.
            foreach (System.Data.DataRow dr in  AcessoTabelasJD.ObterRegistros(PROC_CONSULTAR_PARAMETROS, ref aParametros).Tables[0].Rows)
            {
                if (dr["PAQTDDACUSU"] != DBNull.Value)
                {
                    oPar.QuantidadeDiasInativacaoUsuario = Convert.ToInt32(dr["PAQTDDACUSU"]);
                }

                if (dr["PADIASEXPIRACAOSENHA"] != DBNull.Value)
                {
                    oPar.DiasExpiracaoSenha = Convert.ToInt32(dr["PADIASEXPIRACAOSENHA"]);
                }

                // Only the exact string "S" gives true. A DBNull becomes an empty string and so
                // false.
                oPar.ExpiraSenhaPrimeiroAcesso = Convert.ToString(dr["PAEXPIRASENHAPRIMEIROACESSO"]) == "S";
            }
            return oPar;
        }

        public void Atualizar(ParametrosAcesso pParametros)
        {
            // DBNull.Value is the starting value, so a null property reaches the procedure as a
            // database null rather than being skipped or turned into zero.
            object vQtdDInatUsuario = DBNull.Value;
            object vDiasExpSenha = DBNull.Value;
            if (pParametros.QuantidadeDiasInativacaoUsuario != null)
            {
                vQtdDInatUsuario = pParametros.QuantidadeDiasInativacaoUsuario;
            }
            if (pParametros.DiasExpiracaoSenha != null)
            {
                vDiasExpSenha = pParametros.DiasExpiracaoSenha;
            }
            // The order is QuantidadeDiasInativacaoUsuario, DiasExpiracaoSenha, then the flag. The
            // flag is sent as "S" only when the property equals true, and as "N" otherwise.
            object[] aParametros = new object[] { vQtdDInatUsuario, vDiasExpSenha, pParametros.ExpiraSenhaPrimeiroAcesso == true ? "S" : "N" };
            AcessoTabelasJD.ExecutarRequisicao(PROC_ATUALIZAR_PARAMETROS, ref aParametros);
        }
    }
}
