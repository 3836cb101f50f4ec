/*
 * Writes and reads ExtratoTransacao entries through two stored procedures. Inserting sends the IP,
 * the user code, the current time and the routine, and returns the Int32 left in the last
 * parameter slot. Consulting maps the first returned row back into an ExtratoTransacao and
 * rebuilds Rotina by casting the stored integer to RotinaTransacao.
 */
using System;
using TELVOVIO.ZALRADORAcesso.DML;
using static TELVOVIO.ZALRADORAcesso.DML.TiposAcesso;
using TELVOVIO.Util.Extenssoes.DML;
using TELVOVIO.Util.Tipos;

namespace TELVOVIO.ZALRADORAcesso.DAL
{
    internal class DispatcherExtratoTransacao : DispatcherBaseJD
    {
        //constantes definidoras de StoredProcedures
        private const string PROC_EXTRATO_TRANSACAO_INCLUIR = "JD_SP_EXTRATO_TRANSACAO_INCLUIR_V1";
        private const string PROC_EXTRATO_TRANSACAO_CONSULTAR = "JD_SP_EXTRATO_TRANSACAO_CONSULTAR_V1";

        public DispatcherExtratoTransacao(TipoProduto pTipoAcessoProduto) { TipoProdutoAcesso = pTipoAcessoProduto; }
        public Int32 IncluirExtratoTransacao(ExtratoTransacao pETrans)
        {
            // The final 0 is the slot read after the call as the result. The timestamp is taken
            // here with DateTime.Now, not from pETrans.
            object[] aParametros = new object[] { 
                pETrans.IP, 
                pETrans.CodigoUsuario,
                DateTime.Now, 
                pETrans.Rotina.ToDefaultValue(),
                0
            };
            AcessoTabelasJD.ExecutarRequisicao(PROC_EXTRATO_TRANSACAO_INCLUIR, ref aParametros);

            return Convert.ToInt32(aParametros[aParametros.Length - 1]);
        }

        public ExtratoTransacao ConsultarExtratoTransacao(Int32 pID)
        {
            object[] aParametros = new object[] { pID };
            var dsResult = AcessoTabelasJD.ObterRegistros(PROC_EXTRATO_TRANSACAO_CONSULTAR, ref aParametros);
            // Starts from an empty object, so callers get a blank ExtratoTransacao, never null,
            // when no row comes back. dsResult itself is also null-checked.
            ExtratoTransacao oETrans = new ExtratoTransacao();

            if (dsResult != null && dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0)
            {
                oETrans = PreencherDataSetETrans(dsResult.Tables[0].Rows[0]);
            }
            return oETrans;
        }

        private ExtratoTransacao PreencherDataSetETrans(System.Data.DataRow dr)
        {
            // ETROTINA is stored as an integer and cast straight to the enum, so a stored number
            // with no matching member still becomes a RotinaTransacao holding that number.
            return new ExtratoTransacao
            {
                ID = Convert.ToInt32(dr["ETID"]),
                IP = Convert.ToString(dr["ETIP"]),
                CodigoUsuario = Convert.ToInt32(dr["ETCODUSU"]),
                DataEHora = Convert.ToDateTime(dr["ETDATAHORA"]),
                Rotina = (RotinaTransacao)Convert.ToInt32(dr["ETROTINA"])
            };
        }
    }
}
