/*
 * Reads and writes user groups and the routines each group may use, through stored procedures
 * called with positional object arrays. Group rows from paged, listed and single lookups all go
 * through PreencherDataSetGrupoUsuario. A single lookup then makes a second call, to
 * ConsultarRotinasGrupoUsuario, to attach the group's routines. Routines are added one per call,
 * and removal takes a group and a system name. The class fulfils IExtrairDadosCSV by handing back
 * the raw DataSet of a CSV procedure for a login, and its list methods return empty collections
 * rather than null.
 */
using System;
using System.Data;
using TELVOVIO.ZALRADORAcesso.DML;
using static TELVOVIO.ZALRADORAcesso.DML.TiposAcesso;
using TELVOVIO.ZALRADORPadrao.Interfaces;
using TELVOVIO.Util.Extenssoes.DML;

namespace TELVOVIO.ZALRADORAcesso.DAL
{
    internal class DispatcherGrupoUsuario : DispatcherBaseJD, IExtrairDadosCSV
    {
        //constantes definidoras de StoredProcedures
        private const string PROC_GRUPO_USUARIO_CONSULTA_PAGINADA = "JD_SP_BPOACE_GRUPOCONSULTA_PAG_V4";
        private const string PROC_GRUPO_USUARIO_CONSULTAR = "JD_SP_BPOACE_GRUPO_USUARIO_CONSULTAR_V4";
        private const string PROC_GRUPO_USUARIO_LISTA = "JD_SP_BPOACE_GRUPO_USUARIO_LISTA_V4";
        private const string PROC_GRUPO_USUARIO_INCLUIR = "JD_SP_BPOACE_GRUPO_USUARIO_INCLUIR_V7";
        private const string PROC_GRUPO_USUARIO_ALTERAR = "JD_SP_BPOACE_GRUPO_USUARIO_ALTERAR_V5";
        private const string PROC_GRUPO_DATASET_CSV = "JD_SP_BPOACE_GRUPO_DATASET_CSV_V1";
        private const string PROC_GRUPO_ROTINAS_CONSULTAR = "JD_SP_BPOACE_GRUPO_ROTINAS_CONSULTAR";
        private const string PROC_GRUPO_ROTINAS_INCLUIR = "JD_SP_BPOACE_GRUPO_ROTINAS_INCLUIR";
        private const string PROC_GRUPO_ROTINAS_EXCLUIR = "JD_SP_BPOACE_GRUPO_ROTINAS_EXCLUIR";

        public DispatcherGrupoUsuario(TipoProduto pTipoAcessoProduto) { TipoProdutoAcesso = pTipoAcessoProduto; }
        /// <summary>
        /// Page rows: "N" with the start row and page size. Returns an empty GruposUsuario, not
        /// null, when the procedure returns no rows.
        /// </summary>
        public GruposUsuario ConsultarGrupo_ListaPaginada(String pNomeGrupo, int pStartRow, int pMaxRows)
        {
            GruposUsuario oGrupos = new GruposUsuario();
            object[] aParametros = new object[] {
                pNomeGrupo,
                "N",
                pStartRow,
                pMaxRows,
                0
            };

            var dsResult = AcessoTabelasJD.ObterRegistros(PROC_GRUPO_USUARIO_CONSULTA_PAGINADA, ref aParametros);
            if (dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in dsResult.Tables[0].Rows)
                {
                    oGrupos.Add(PreencherDataSetGrupoUsuario(dr));
                }
            }

            return oGrupos;
        }
        /// <summary>
        /// Count for the same name filter: "S" with zero paging arguments. The total is read from
        /// the fifth and last slot after the call.
        /// </summary>
        public Int32 ConsultarGrupo_QtdListaPaginada(String pNomeGrupo)
        {
            object[] aParametros = new object[] {
                pNomeGrupo,
                "S",
                0,
                0,
                0
            };

            AcessoTabelasJD.ExecutarRequisicao(PROC_GRUPO_USUARIO_CONSULTA_PAGINADA, ref aParametros);

            return Convert.ToInt32(aParametros[aParametros.Length - 1]);
        }

        /// <summary>
        /// Returns null when there are no rows. If several rows come back, each replaces the
        /// previous one, so the last row is returned. Each mapped row triggers a further procedure
        /// call for its routines.
        /// </summary>
        public GrupoUsuario ConsultarGrupoUsuario(Int32 pCodigoGrupo)
        {
            GrupoUsuario oGrupo = null;
            object[] aParametros = new object[] { pCodigoGrupo };
            var dsResult = AcessoTabelasJD.ObterRegistros(PROC_GRUPO_USUARIO_CONSULTAR, ref aParametros);

            if (dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in dsResult.Tables[0].Rows)
                {
                    oGrupo = PreencherDataSetGrupoUsuario(dr);
                    // The routine lookup receives String.Empty as the system name, and its result
                    // becomes DireitosRotina.
                    oGrupo.DireitosRotina = ConsultarRotinasGrupoUsuario(oGrupo.CodigoGrupo, String.Empty);
                }
            }

            return oGrupo;
        }

        public GruposUsuario ConsultarListaGrupoUsuario(TipoAcessoUsuario pTipoAcesso)
        {
            GruposUsuario oGrupos = new GruposUsuario();
            object[] aParametros = new object[] { TiposAcesso.ConverterTipoAcessoUsuario(pTipoAcesso) };
            var dsResult = AcessoTabelasJD.ObterRegistros(PROC_GRUPO_USUARIO_LISTA, ref aParametros);

            if (dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in dsResult.Tables[0].Rows)
                {
                    oGrupos.Add(PreencherDataSetGrupoUsuario(dr));
                }
            }
            return oGrupos;
        }

        public Int32 IncluirGrupoUsuario(String pNomeGrupo, TipoAcessoUsuario pTipoAcesso, Boolean pAuditoria, TipoUsuario pTipoUsuario, String pHoraInicial, String pHoraFinal)
        {
            // pTipoUsuario is sent as the enum value itself, while pTipoAcesso is converted to its
            // stored code. The trailing 0 is the slot whose value after the call becomes the
            // returned Int32.
            object[] aParametros = new object[] { pNomeGrupo, 
                                                TiposAcesso.ConverterTipoAcessoUsuario(pTipoAcesso), 
                                                pAuditoria,
                                                pTipoUsuario,
                                                pHoraInicial,
                                                pHoraFinal,
                                                0 
            };
            AcessoTabelasJD.ExecutarRequisicao(PROC_GRUPO_USUARIO_INCLUIR, ref aParametros);
            return Convert.ToInt32(aParametros[aParametros.Length - 1]);
        }

        public void AlterarGrupoUsuario(Int32 pCodigoGrupo, String pNomeGrupo, TipoAcessoUsuario pTipoAcesso, Boolean pAuditoria, TipoUsuario pTipoUsuario, String pUsuCad, String pIPlogado, String pHoraInicial, String pHoraFinal)
        {
            // Unlike the insert, this sends pUsuCad, DateTime.Now and the caller's IP between the
            // user type and the access hours, and reads nothing back.
            object[] aParametros = new object[] { 
                pCodigoGrupo, 
                pNomeGrupo,
                TiposAcesso.ConverterTipoAcessoUsuario(pTipoAcesso),
                pAuditoria, 
                pTipoUsuario,
                pUsuCad,
                DateTime.Now,
                pIPlogado,
                pHoraInicial,
                pHoraFinal
            };
            AcessoTabelasJD.ExecutarRequisicao(PROC_GRUPO_USUARIO_ALTERAR, ref aParametros);
        }

        /// <summary>
        /// Adds one routine of one system to the group per call, so several routines need several
        /// calls.
        /// </summary>
        public void IncluirRotinaGrupoUsuario(Int32 pCodigoGrupo, String pNomeSistema, String pNomeRotina)
        {
            object[] aParametros = new object[] { pCodigoGrupo, pNomeSistema, pNomeRotina };
            AcessoTabelasJD.ExecutarRequisicao(PROC_GRUPO_ROTINAS_INCLUIR, ref aParametros);
        }

        /// <summary>
        /// Takes only the group code and the system name, with no routine name.
        /// </summary>
        public void ExcluirRotinaGrupoUsuario(Int32 pCodigoGrupo, String pNomeSistema)
        {
            object[] aParametros = new object[] { pCodigoGrupo, pNomeSistema };
            AcessoTabelasJD.ExecutarRequisicao(PROC_GRUPO_ROTINAS_EXCLUIR, ref aParametros);
        }

        /// <summary>
        /// ConsultarGrupoUsuario passes String.Empty here as the system name. Returns an empty
        /// Rotinas when nothing matches.
        /// </summary>
        public Rotinas ConsultarRotinasGrupoUsuario(Int32 pCodigoGrupo, String pNomeSistema)
        {
            Rotinas ors = new Rotinas();
            object[] aParametros = new object[] { pCodigoGrupo, pNomeSistema };
            var dsResult = AcessoTabelasJD.ObterRegistros(PROC_GRUPO_ROTINAS_CONSULTAR, ref aParametros);
            if (dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in dsResult.Tables[0].Rows)
                {
                    ors.Add(PreencherDataSetRotina(dr));
                }
            }
            return ors;
        }

        /// <summary>
        /// GUAUDITORIA and GUNIVELACESSO may be DBNull and then fall back to false and 0. The other
        /// columns are converted directly, and Convert.ToString turns a DBNull hour into an empty
        /// string.
        /// </summary>
        private GrupoUsuario PreencherDataSetGrupoUsuario(DataRow dr)
        {
            return new GrupoUsuario
            {
                CodigoGrupo = Convert.ToInt32(dr["GUCODGRP"]),
                NomeGrupo = Convert.ToString(dr["GUNOMEGRP"]),
                TipoAcesso = TiposAcesso.ConverterTipoAcessoUsuario(Convert.ToString(dr["GUTPACESSO"])),
                Auditoria = dr["GUAUDITORIA"] != DBNull.Value ? Convert.ToBoolean(dr["GUAUDITORIA"]) : false,
                NivelAcessoUsuario = dr["GUNIVELACESSO"] != DBNull.Value ? (TipoUsuario)Convert.ToInt32(dr["GUNIVELACESSO"]) : 0,
                HoraInicio = Convert.ToString(dr["GUHORAACESSOINI"]),
                HoraFim = Convert.ToString(dr["GUHORAACESSOFIM"])

            };
        }

        private Rotina PreencherDataSetRotina(DataRow dr)
        {
            return new Rotina
            {
                NomeSistema = Convert.ToString(dr["GRNOMESIS"]),
                NomeRotina = Convert.ToString(dr["GRNOMEROT"])
            };
        }

        /// <summary>
        /// IExtrairDadosCSV entry point: returns whatever ObterRegistros gives back, with no
        /// checks, and leaves the column layout to the CSV caller.
        /// </summary>
        public DataSet GetDataSetToCSV(String pLoginUsuario)
        {
            object[] aParametros = new object[] { pLoginUsuario };
            return AcessoTabelasJD.ObterRegistros(PROC_GRUPO_DATASET_CSV, ref aParametros);
        }
    }
}
