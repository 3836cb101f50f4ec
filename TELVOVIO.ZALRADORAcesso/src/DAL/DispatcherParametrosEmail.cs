/*
 * Reads and writes a single set of email-sending parameters (sender, SMTP server, port, security
 * type, password) through stored procedures called via AcessoTabelasJD. The constructor records
 * the product type on the inherited TipoProdutoAcesso property before any call is made. Consultar
 * maps the first returned row into a ParametrosEmail and turns the stored password into its usable
 * form through a 3DES cryptography object. Incluir and Alterar pass their arguments positionally
 * to the insert and update procedures.
 */
using System;
using System.Data;
using TELVOVIO.Util;
using TELVOVIO.ZALRADORAcesso.DML;
using static TELVOVIO.ZALRADORAcesso.DML.TiposAcesso;

namespace TELVOVIO.ZALRADORAcesso.DAL
{
    class DispatcherParametrosEmail:DispatcherBaseJD
    {
        private const string PROC_CONSULTAR_PARAMETROS_EMAIL = "JD_SP_BPOACE_PARAMETROS_EMAIL_CONSULTAR";
        private const string PROC_INCLUIR_PARAMETROS_EMAIL = "JD_SP_BPOACE_PARAMETROS_EMAIL_INCLUIR";
        private const string PROC_ALTERAR_PARAMETROS_EMAIL = "JD_SP_BPOACE_PARAMETROS_EMAIL_ALTERAR";
        public DispatcherParametrosEmail(TipoProduto pTipoAcessoProduto)
        {
            TipoProdutoAcesso = pTipoAcessoProduto;
        }

        public ParametrosEmail Consultar()
        {
            ParametrosEmail parametrosEmail = new ParametrosEmail();
            // The query procedure takes no arguments, so an empty array is passed by reference.
            object[] objparms = { };
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_CONSULTAR_PARAMETROS_EMAIL, ref objparms);
            // The break at the end of the loop means only the first row is used. With no rows, the
            // returned object keeps the defaults from its constructor.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // Each column is tested against DBNull first, so a null column leaves its property
                // at the default instead of making Convert throw.
                if (dr["PECODEMPR"] != DBNull.Value)
                    parametrosEmail.CodigoEmpregador = Convert.ToInt32(dr["PECODEMPR"]);
                if (dr["PENMREMETENTE"] != DBNull.Value)
                    parametrosEmail.NomeRemetente = Convert.ToString(dr["PENMREMETENTE"]);
                if (dr["PESERVIDOR"] != DBNull.Value)
                    parametrosEmail.ServidorSmtp = Convert.ToString(dr["PESERVIDOR"]);
                if (dr["PENRPORTA"] != DBNull.Value)
                    parametrosEmail.PortaSmtp = Convert.ToInt32(dr["PENRPORTA"]);
                if (dr["PEEMAIL"] != DBNull.Value)
                    parametrosEmail.EmailRemetente = Convert.ToString(dr["PEEMAIL"]);
                if (dr["PESENHA"] != DBNull.Value)
                {
                    string senhaCripyt = Convert.ToString(dr["PESENHA"]);
                    // The stored value is handed to UsuSenhaBase together with a 3DES
                    // implementation from FactoryUtil, and what Senha() returns is what gets
                    // stored.
                    UsuSenhaBase usuSenhaBase = new UsuSenhaBase(FactoryUtil.CreateCriptografia("3DES")) {SenhaCripyt = senhaCripyt};
                    parametrosEmail.SenhaEmail = usuSenhaBase.Senha();
                }
                if (dr["PETIPOSEGURANCA"] != DBNull.Value)
                    parametrosEmail.TipoSeguranca = Convert.ToInt32(dr["PETIPOSEGURANCA"]);
                break;
            }
            return parametrosEmail;
        }

        public void Incluir(int pCodigoEmpregador, string pNomeRemetente, string pEmail, string pSenha, string pServidor, int pPorta, int pTipoSeguranca)
        {
            // Values are matched to the procedure by position, so this array order must follow its
            // parameter order. The password is passed here exactly as received.
            object[] objparms = { pCodigoEmpregador, pNomeRemetente, pEmail, pSenha, pServidor, pPorta, pTipoSeguranca};
            AcessoTabelasJD.ExecutarRequisicao(PROC_INCLUIR_PARAMETROS_EMAIL, ref objparms);
        }
        public void Alterar(int pCodigoEmpregador, string pNomeRemetente, string pEmail, string pSenha, string pServidor, int pPorta, int pTipoSeguranca)
        {
            // The layout is identical to Incluir; only the procedure called differs.
            object[] objparms = { pCodigoEmpregador, pNomeRemetente, pEmail, pSenha, pServidor, pPorta, pTipoSeguranca};
            AcessoTabelasJD.ExecutarRequisicao(PROC_ALTERAR_PARAMETROS_EMAIL, ref objparms);
        }
    }
}
