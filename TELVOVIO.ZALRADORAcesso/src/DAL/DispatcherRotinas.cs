/*
 * Maintains the routines registered for a system through stored procedures called via
 * AcessoTabelasJD. It can insert one routine, delete routines or routine-feature links by system
 * name (and group), and list a system's routines. Each method builds a positional parameter array
 * whose order must match the procedure's parameters. The listing maps every row of the first
 * result table into a Rotina inside a Rotinas collection.
 */
using System;
using System.Data;
using TELVOVIO.ZALRADORAcesso.DML;
using static TELVOVIO.ZALRADORAcesso.DML.TiposAcesso;
using TELVOVIO.Dados;
using TELVOVIO.ZALRADORPadrao.DML;
using TELVOVIO.Modulos;
using TELVOVIO.Util;

namespace TELVOVIO.ZALRADORAcesso.DAL
{
    class DispatcherRotinas : DispatcherBaseJD
    {
        private const string PROC_ROTINAS_INCLUIR = "JD_SP_BPOACE_ROTINAS_INCLUIR";
        private const string PROC_ROTINAS_EXCLUIR = "JD_SP_BPOACE_ROTINAS_EXCLUIR";
        private const string PROC_ROTINAS_FUNCIONALIDADES_EXCLUIR = "JD_SP_BPOACE_ROTINAS_FUNCIONALIDADES_EXCLUIR_V1";
        private const string PROC_ROTINAS_CONSULTAR = "JD_SP_BPOACE_ROTINAS_CONSULTAR";

        public DispatcherRotinas(TipoProduto pTipoAcessoProduto)
        {
            TipoProdutoAcesso = pTipoAcessoProduto;
        }

        public void IncluirRotina(string pNomeSistema, string pNomeRotina, string pDescricao, string pDescricaoMenu, string pNivel)
        {
            object[] objparms = {pNomeSistema, pNomeRotina, pDescricao, pDescricaoMenu, pNivel};
            // The five values go in the same order as the method's parameters: system, routine,
            // description, menu description, level.
            AcessoTabelasJD.ExecutarRequisicao(PROC_ROTINAS_INCLUIR, ref objparms);
        }

        public void ExcluirRotinas(string pNomeSistema)
        {
            // The delete is keyed only by system name, with no routine name passed.
            object[] objparms = {pNomeSistema};
            AcessoTabelasJD.ExecutarRequisicao(PROC_ROTINAS_EXCLUIR, ref objparms);
        }

        public void ExcluirRotinasFuncionalidades(string pNomeSistema, string pNomeGrupo)
        {
            object[] objparms = {pNomeSistema, pNomeGrupo};
            // Both the system name and the group name are sent, so this delete is narrowed to one
            // group within the system.
            AcessoTabelasJD.ExecutarRequisicao(PROC_ROTINAS_FUNCIONALIDADES_EXCLUIR, ref objparms);
        }

        public Rotinas ConsultarRotinasSistema(string pNomeSistema)
        {
            object[] objparms = {pNomeSistema};
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_ROTINAS_CONSULTAR, ref objparms);
            Rotinas rotinas = new Rotinas();
            // Every row becomes a Rotina. An empty result table yields an empty Rotinas collection
            // rather than null.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                rotinas.Add(PreencherDataSetRotina(dr));
            }
            return rotinas;
        }

        private Rotina PreencherDataSetRotina(DataRow dr)
        {
            // Convert.ToString turns a DBNull column into an empty string, so null columns come
            // back as "" instead of failing.
            return new Rotina
            {
                NomeSistema = Convert.ToString(dr["RONOMESIS"]),
                NomeRotina = Convert.ToString(dr["RONOMEROT"]),
                DescricaoRotina = Convert.ToString(dr["RODESCRICAO"]),
                DescricaoMenu = Convert.ToString(dr["RODESCRMENU"]),
                Nivel = Convert.ToString(dr["RONIVEL"])
            };
        }
    }
}
