/*
 * Reads and writes the origins linked to users, and lists the users for a promotora code, through
 * stored procedures. A single user's origins come back as one OrigemUsuario: its header fields
 * come from the first row, and its Origens list gets one entry per row. The other overload returns
 * a flat List<Origem> filtered by origin type and situation. Origin codes read back are passed
 * through Caracter.StrZ with length 6 before an Origem is built, and enum arguments go through
 * TiposAcesso converters to their stored codes.
 */
using System;
using System.Collections.Generic;
using TELVOVIO.ZALRADORAcesso.DML;
using static TELVOVIO.ZALRADORAcesso.DML.TiposAcesso;
using TELVOVIO.Util;
using TELVOVIO.Util.Extenssoes.DML;

namespace TELVOVIO.ZALRADORAcesso.DAL
{
    internal class DispatcherOrigemUsuario : DispatcherBaseJD
    {
        //constantes definidoras de StoredProcedures
        private const string PROC_ORIGEMUSUARIO_CONSULTA_ORIGEM             = "JD_SP_BPOACE_ORIGEMUSUARIOCONSULTA_ORIGEM";
        private const string PROC_ORIGEMUSUARIO_CONSULTA_USUARIO            = "JD_SP_BPOACE_ORIGEMUSUARIOCONSULTA_USUARIO_V4";
        private const string PROC_ORIGEMUSUARIO_INCLUIR                     = "JD_SP_BPOACE_ORIGEMUSUARIOINCLUIR";
        private const string PROC_ORIGEMUSUARIO_EXCLUIR_USUARIO             = "JD_SP_BPOACE_ORIGEMUSUARIOEXCLUIR_USUARIO";
        private const string PROC_ORIGEMUSUARIO_CONSULTA_TODASORIGENS       = "JD_SP_BPOACE_ORIGEMUSUARIOCONSULTA_TODASORIGENS_V3";
        private const string PROC_USUARIOS_PROMOTORA                        = "JD_SP_BPOACE_USUARIOS_PROMOTORA_V5";

        public DispatcherOrigemUsuario(TipoProduto pTipoAcessoProduto) { TipoProdutoAcesso = pTipoAcessoProduto; }
        /// <summary>
        /// Returns null when there are no rows, whereas the overload below returns an empty list.
        /// </summary>
        public OrigemUsuario ConsultarOrigens_Usuario(String pLogin)
        {
            OrigemUsuario oOrigens = null;
            object[] aParametros = new object[] { pLogin };
            var dsResult = AcessoTabelasJD.ObterRegistros(PROC_ORIGEMUSUARIO_CONSULTA_USUARIO, ref aParametros);
            if (dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0)
            {
                oOrigens = PreencherDataSetOrigemUsuario(dsResult.Tables[0].Rows);
            }
            return oOrigens;
        }

        /// <summary>
        /// Every Origem gets pTipoOrigemRetorno as its type instead of a value read from the row.
        /// Returns an empty list when nothing matches.
        /// </summary>
        public  List<Origem> ConsultarOrigens_Usuario(TipoOrigem pTipoOrigemRetorno, String pLogin, TipoSituacao pTipoSituacao)
        {
            List<Origem> lsOrigens = new List<Origem>();
            object[] aParametros = new object[] { TiposAcesso.ConverterTipoOrigem(pTipoOrigemRetorno), pLogin, TiposAcesso.ConverterTipoSituacao(pTipoSituacao) };
            var dsResult = AcessoTabelasJD.ObterRegistros(PROC_ORIGEMUSUARIO_CONSULTA_TODASORIGENS, ref aParametros);
            if (dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0)
            {
                foreach (System.Data.DataRow dr in dsResult.Tables[0].Rows)
                {
                    lsOrigens.Add(new Origem(Caracter.StrZ(Convert.ToString(dr["CODORG"]), 6),
                                             Convert.ToString(dr["DESCORG"]),
                                             pTipoOrigemRetorno));
                }
            }
            return lsOrigens;
        }

        /// <summary>
        /// Returns an empty Usuarios, never null, when the procedure gives no rows.
        /// </summary>
        public Usuarios ConsultarUsuariosPromotora(int pCodigoPromotora, TipoOrigem pTipoOrigemRetorno)
        {
            Usuarios oUsuarios = new Usuarios();

            object[] aParametros = new object[] { pCodigoPromotora, TiposAcesso.ConverterTipoOrigem(pTipoOrigemRetorno) };
            var dsResult = AcessoTabelasJD.ObterRegistros(PROC_USUARIOS_PROMOTORA, ref aParametros);
            if (dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0)
            {
                foreach (System.Data.DataRow dr in dsResult.Tables[0].Rows)
                {
                    // Ativo is true only for the exact string "S". Anything else, including
                    // DBNull, which Convert.ToString turns into an empty string, becomes false.
                    oUsuarios.Add(new Usuario
                    {
                        CodigoUsuario = Convert.ToInt32(dr["USCODUSU"]),
                        Login = Convert.ToString(dr["USLOGIN"]),
                        NomeUsuario = Convert.ToString(dr["USNOMEUSU"]),
                        CPF = Convert.ToString(dr["USCPF"]),
                        Email = Convert.ToString(dr["USEMAIL"]),
                        Ativo = Convert.ToString(dr["USATIVO"]) == "S" ? true : false
                    });
                }
            }
            return oUsuarios;
        }

        /// <summary>
        /// Needs at least one row, because CodigoUsuario and LoginUsuario are read from pDr[0]; its
        /// caller checks this first. Each row, the first included, adds one Origem whose type is
        /// converted from OUTPORG.
        /// </summary>
        private OrigemUsuario PreencherDataSetOrigemUsuario(System.Data.DataRowCollection pDr)
        {
            OrigemUsuario oOrigens = new OrigemUsuario();
            oOrigens.CodigoUsuario = Convert.ToInt32(pDr[0]["OUCODUSU"]);
            oOrigens.LoginUsuario = Convert.ToString(pDr[0]["USLOGIN"]);
            foreach (System.Data.DataRow dr in pDr)
            {
                oOrigens.Origens.Add(new Origem(Caracter.StrZ(Convert.ToString(dr["OUCODORG"]), 6),
                                                Convert.ToString(dr["DESCRICAOORG"]),
                                                TiposAcesso.ConverterTipoOrigem(Convert.ToString(dr["OUTPORG"]))));
            }
            return oOrigens;
        }

        /// <summary>
        /// Removes by user code alone, with no origin argument.
        /// </summary>
        public void ExcluirOrigemUsuario(Int32 pCodigoUsuario)
        {
            object[] aParametros = new object[] { pCodigoUsuario };
            AcessoTabelasJD.ExecutarRequisicao(PROC_ORIGEMUSUARIO_EXCLUIR_USUARIO, ref aParametros);
        }

        public void IncluirOrigemUsuario(Int32 pCodigoUsuario, TipoOrigem pTipoOrigem, String pCodigoOrigem)
        {
            // pCodigoOrigem is sent exactly as given, without the StrZ step that reads apply.
            object[] aParametros = new object[] { pCodigoUsuario, TiposAcesso.ConverterTipoOrigem(pTipoOrigem), pCodigoOrigem };
            AcessoTabelasJD.ExecutarRequisicao(PROC_ORIGEMUSUARIO_INCLUIR, ref aParametros);
        }
    }
}
