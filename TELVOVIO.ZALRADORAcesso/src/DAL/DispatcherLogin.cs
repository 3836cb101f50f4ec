/*
 * Writes one access-log entry per call, sending the current time, login, IP and origin in that
 * order through a single stored procedure, and reads nothing back.
 */
using System;
using TELVOVIO.ZALRADORAcesso.DML;
using static TELVOVIO.ZALRADORAcesso.DML.TiposAcesso;
namespace TELVOVIO.ZALRADORAcesso.DAL
{
    internal class DispatcherLogin : DispatcherBaseJD
    {
        private const string PROC_INCLUIR_LOG_ACESSO_USUARIO = "JD_SP_BPOACE_LOGIN_INCLUIR_LOG_ACE_V2";
        public DispatcherLogin(TipoProduto pTipoAcessoProduto) { TipoProdutoAcesso = pTipoAcessoProduto; }
        public void IncluirLog(string pLogin, string pIP, string pOrigem)
        {
            // DateTime.Now is taken here, so the logged time is when this line runs on this
            // machine.
            object[] aParametros = new object[] 
            { 
                DateTime.Now, 
                pLogin, 
                pIP,
                pOrigem
            };
            AcessoTabelasJD.ExecutarRequisicao(PROC_INCLUIR_LOG_ACESSO_USUARIO, ref aParametros);
        }
    }
}
