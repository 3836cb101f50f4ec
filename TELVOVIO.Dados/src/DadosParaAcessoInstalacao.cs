/*
 * Builds a connection string for one installation and alias. Each StringConexao call looks the
 * installation up through Instalacoes and passes its stored user and password through
 * UsuSenhaCrip. It then joins the server, database, user, password and optional application name
 * as key=value pairs that each end in a semicolon. Nothing is cached, so a change in the
 * installation data shows on the next call.
 */
using System;
using TELVOVIO.Dados.App_GlobalResources;
using TELVOVIO.Util;

namespace TELVOVIO.Dados
{
    /// <summary>
    /// Classe auxiliar, com responsabilidade de resolver a string de conexão pela
    /// instalação informada na criação da classe.
    /// </summary>
    internal class DadosParaAcessoInstalacao : IDadosParaLogin
    {
        private const string StrConnNomeServidor = "Data Source";
        private const string StrConnNomeBaseDados = "Initial Catalog";
        private const string StrConnUsuario = "User ID";
        private const string StrConnSenha = "Password";
        private const string StrConnAppName = "Application Name";
        private const string Separador = ";";
        private const string OperadorIgual = "=";
        private const string Aspas = @"""";

        private string pCodigoInstalacao = string.Empty;
        private string pAlias = string.Empty;
        private tpCliDB pTpCliDB = tpCliDB.SQL;

        /// <param name="pCodAmbiente">
        /// Código da instalação
        /// </param>
        /// <param name="pNomeAlias">
        /// Nome do alias
        /// </param>
        public DadosParaAcessoInstalacao(string pCodAmbiente, string pNomeAlias)
        {
            pCodigoInstalacao = Instalacoes.AjustarCodigoInstalacao(pCodAmbiente);
            pAlias = pNomeAlias;
        }
        public DadosParaAcessoInstalacao(string pCodAmbiente, string pNomeAlias, tpCliDB pTipoCliDb)
        {
            pCodigoInstalacao = Instalacoes.AjustarCodigoInstalacao(pCodAmbiente);
            pAlias = pNomeAlias;
            pTpCliDB = pTipoCliDb;
        }

        private string ConnectionString
        {
            get
            {
                Instalacao lAmbiente = Instalacoes.Ambientes(pCodigoInstalacao, pAlias);

                if (lAmbiente == null)
                {
                    // A missing installation is reported as error 111, whose text names the alias
                    // and then the adjusted installation code.
                    JDErro.GerarErro(111, pAlias + " " + GlobalDados.ERRO_INST_AUX + " " + pCodigoInstalacao);
                }

                UsuSenhaCrip lUScrip = new UsuSenhaCrip() 
                { 
                    aUsuario = lAmbiente.Usuario, 
                    SenhaCripyt = lAmbiente.Senha 
                };

                string lServidor = lAmbiente.Servidor;

                // The server is wrapped in double quotes, so server SRV01 gives Data
                // Source="SRV01"; while the database name that follows is written bare.
                string lStr1 = StrConnNomeServidor + OperadorIgual + Aspas + lServidor + Aspas + Separador;

                string lStr2 = StrConnNomeBaseDados + OperadorIgual + lAmbiente.BaseDados + Separador;


                string lUser = lUScrip.Usuario();

                string lStr3 = StrConnUsuario + OperadorIgual + Aspas + lUser + Aspas + Separador;

                string lSenha = lUScrip.Senha();

                // aspas podem ser usado na senha, entao duplica toda aspas que existir
                lSenha = lSenha.Replace("\"", "\"\"");  

                // Because of the doubled quotes, a password ab"c is written as Password="ab""c";
                // so the quote inside does not end the value.
                string lStr4 = StrConnSenha + OperadorIgual + Aspas + lSenha + Aspas + Separador;

                string lStr5 = string.Empty;

                // The Application Name pair, quoted like the others, is added only when
                // Aplicacao.Descricao is not empty; otherwise the string ends after the password.
                if (Aplicacao.Descricao != string.Empty)
                {
                    lStr5 = StrConnAppName + OperadorIgual + Aspas + Aplicacao.Descricao + Aspas + Separador;
                }

                // Every pair keeps its trailing semicolon, so the result looks like Data
                // Source="S";Initial Catalog=B;User ID="u";Password="p"; with one more pair when
                // there is an application name.
                return lStr1 + lStr2 + lStr3 + lStr4 + lStr5;
            }
        }

        public tpCliDB TipoBanco { get; set; }


        #region IDadosParaLogin Members

        public string StringConexao()
        {
            return ConnectionString;
        }

        #endregion
    }
}
