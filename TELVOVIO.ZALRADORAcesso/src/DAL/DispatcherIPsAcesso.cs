/*
 * Adds, edits, removes and looks up IPAcesso entries, each an ID plus an IP string, through stored
 * procedures. The lookup by IP and the paged list both build entries from the IAID and IAIP
 * columns. The paged list and its count share one procedure and pass "N" or "S" to choose between
 * rows and total.
 */
using System;
using TELVOVIO.ZALRADORAcesso.DML;

namespace TELVOVIO.ZALRADORAcesso.DAL
{
    internal class DispatcherIPsAcesso : DispatcherBaseJD
    {
        //constantes definidoras de StoredProcedures
        private const string PROC_IPS_ACESSO_INCLUIR = "JD_SP_IPS_ACESSO_INCLUIR";
        private const string PROC_IPS_ACESSO_ALTERAR = "JD_SP_IPS_ACESSO_ALTERAR";
        private const string PROC_IPS_ACESSO_EXCLUIR = "JD_SP_IPS_ACESSO_EXCLUIR";
        private const string PROC_IPS_ACESSO_CONSULTAR = "JD_SP_IPS_ACESSO_CONSULTAR";
        private const string PROC_IPS_ACESSO_LISTA_PAG = "JD_SP_IPS_ACESSO_LISTA_PAG";

        public void IncluirIPAcesso(String pIP)
        {
            Int32 retorno = 0;
            // The second slot starts at 0 and takes the place where the other inserts keep their
            // output slot. This method returns void and reads nothing after the call.
            object[] aParametros = new object[] { pIP, retorno };
            AcessoTabelasJD.ExecutarRequisicao(PROC_IPS_ACESSO_INCLUIR, ref aParametros);
        }

        public void AlterarIPAcesso(Int32 pID, String pIP)
        {
            object[] aParametros = new object[] { pID, pIP };
            AcessoTabelasJD.ExecutarRequisicao(PROC_IPS_ACESSO_ALTERAR, ref aParametros);
        }

        public void ExcluirIPAcesso(Int32 pID)
        {
            object[] aParametros = new object[] { pID };
            AcessoTabelasJD.ExecutarRequisicao(PROC_IPS_ACESSO_EXCLUIR, ref aParametros);
        }

        /// <summary>
        /// Returns null only when dsResult is null or has no tables. An existing but empty first
        /// table gives an empty IPsAcesso, whereas the paged list returns null when there are no
        /// rows.
        /// </summary>
        public IPsAcesso ObterIPsAcesso(String pIP)
        {
            object[] aParametros = new object[] { pIP };
            var dsResult = AcessoTabelasJD.ObterRegistros(PROC_IPS_ACESSO_CONSULTAR, ref aParametros);
            IPsAcesso oIPs = null;

            if (dsResult != null && dsResult.Tables.Count > 0)
            {
                oIPs = new IPsAcesso();
                foreach (System.Data.DataRow dr in dsResult.Tables[0].Rows)
                {
                    oIPs.Add(new IPAcesso
                    {
                        ID = Convert.ToInt32(dr["IAID"]),
                        IP = Convert.ToString(dr["IAIP"])
                    });
                }
            }
            return oIPs;
        }

        public IPsAcesso ConsultarIPsAcesso_ListaPaginada(String pIP, int pStartRow, int pMaxRows)
        {
            IPsAcesso oIPs = null;
                // "N" selects page rows with the start row and page size. The final 0 fills the
                // slot that the count call reads.
                object[] aParametros = new object[] { pIP, "N", pStartRow, pMaxRows, 0 };
            var dsResult = AcessoTabelasJD.ObterRegistros(PROC_IPS_ACESSO_LISTA_PAG, ref aParametros);
            if (dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0)
            {
                oIPs = new IPsAcesso();
                foreach (System.Data.DataRow dr in dsResult.Tables[0].Rows)
                {
                    oIPs.Add(new IPAcesso
                    {
                        ID = Convert.ToInt32(dr["IAID"]),
                        IP = Convert.ToString(dr["IAIP"])
                    });
                }
            }
            return oIPs;
        }

        /// <summary>
        /// Same procedure with "S" and zero paging. The total is taken from the last slot after the
        /// call, aParametros[4].
        /// </summary>
        public Int32 ConsultarIPsAcesso_QtdListaPaginada(String pIP)
        {
            object[] aParametros = new object[] { pIP, "S", 0, 0, 0 };
            AcessoTabelasJD.ExecutarRequisicao(PROC_IPS_ACESSO_LISTA_PAG, ref aParametros);
            return Convert.ToInt32(aParametros[aParametros.Length - 1]);
        }
    }
}
