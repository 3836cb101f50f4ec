/*
 * Builds the connection string for a back office. It reads the back office row through the
 * FI_SP_SelBackOfficeV4 procedure on the default system, takes the user and password through
 * UsuSenhaCrip, and picks the database column that matches the base type given to the constructor.
 * When the row has no server, the server comes from the default system's own connection string and
 * the credentials from a shared IUsuSenha. Each StringConexao call runs the query again.
 */
using System;
using TELVOVIO.Dados.App_GlobalResources;
using TELVOVIO.Util;
using System.Reflection;

namespace TELVOVIO.Dados
{
    /// <summary>
    /// Classe auxiliar, com responsabilidade de resolver a string de conexão pelo
    /// back office informado na criação da classe.
    /// </summary>
    internal class DadosParaAcessoTBack : IDadosParaLogin
    {
        private const string StrConnNomeServidor = "Data Source";
        private const string StrConnNomeBaseDados = "Initial Catalog";
        private const string StrConnUsuario = "User ID";
        private const string StrConnSenha = "Password";
        private const string StrConnAppName = "Application Name";
        private const string Separador = ";";
        private const string OperadorIgual = "=";
        private const string Aspas = "\"";

        private tpBaseConexao TipoDeBaseConexao = tpBaseConexao.CDC;

        private string pCodigoBackOffice = string.Empty;
        private string sBaseDados = "";
        /// <summary>
        /// Static, so it is created by FactoryDados.CreateDadosUsu on the first empty-server
        /// fallback and then shared by every instance of the class.
        /// </summary>
        private static IUsuSenha UsuSenhaBase;

        /// <param name="pCodBack">
        /// Código do back office
        /// </param>
        /// <param name="pTpBase">
        /// Tipo da base de conexão
        /// </param>
        public DadosParaAcessoTBack(string pCodBack, tpBaseConexao pTpBase)
        {
            pCodigoBackOffice = pCodBack;
            TipoDeBaseConexao = pTpBase;
        }

        private string ConnectionString
        {
            get
            {
                // The query runs through DALDados with the same base type as this object, and its
                // first table feeds DataSetBackOffice.
                DataSetBackOffice lDs = new DataSetBackOffice(
                    new DALDados(Ambiente.SistemaPadrao, "UDL", string.Empty,this.TipoDeBaseConexao).
                    GetDataSet("FI_SP_SelBackOfficeV4", this.pCodigoBackOffice));

                if(lDs.Count == 0)
                {
                    // When no row matches the code, error 109 is reported with the back office
                    // code as its text.
                    JDErro.GerarErro(109,pCodigoBackOffice);
                }

                UsuSenhaCrip lUScrip = new UsuSenhaCrip()
                {
                    aUsuario = lDs.UserCDC,
                    SenhaCripyt = lDs.Password
                };
                
                string lServidor = lDs.Servidor;
                string lUser = lUScrip.Usuario();
                string lSenha = lUScrip.Senha();
                string lStr5 = string.Empty;
                
                // An empty BKSERVER value, including a null column, which ToString turns into an
                // empty string, switches both the credentials and the server to those of the
                // default system.
                if (lServidor == string.Empty)
                {
                    Arquivos.GetDirectory(Assembly.GetExecutingAssembly());
                    
                    if (UsuSenhaBase == null)
                    {
                        UsuSenhaBase = FactoryDados.CreateDadosUsu();
                    }

                    lUser = UsuSenhaBase.Usuario();
                    lSenha = UsuSenhaBase.Senha();

                    string[] lStrConn = FactoryDados.CreateDadosParaLogin(Ambiente.SistemaPadrao).StringConexao().
                        Split(new Char[] { ';' });

                    for (int i = 0; i < lStrConn.Length; i++)
                    {
                        // For a default string Data Source="SRV";Initial Catalog=X; the segment
                        // Data Source="SRV" matches. Skipping the key and the equals sign leaves
                        // "SRV" with its quotes. If several segments match, the last one wins.
                        if (lStrConn[i].IndexOf(StrConnNomeServidor) > -1)
                        {
                            lServidor = lStrConn[i].Substring(lStrConn[i].IndexOf(StrConnNomeServidor) + StrConnNomeServidor.Length + 1);
                        }
                    }
               }


                sBaseDados = lDs.DataBaseCDC;

                // BKDATABASE is the starting value, so any base type other than the three tested
                // here also uses the CDC database.
                if (this.TipoDeBaseConexao == tpBaseConexao.CDC)
                {
                    sBaseDados = lDs.DataBaseCDC;
                }
                else if (this.TipoDeBaseConexao == tpBaseConexao.Autorizador)
                {
                    sBaseDados = lDs.DataBaseAutorizador;
                }
                else if (this.TipoDeBaseConexao == tpBaseConexao.Acesso)
                {
                    sBaseDados = lDs.DataBaseAcesso;
                }
                

                // User and password are quoted as in the installation builder, with the quotes of the
                // password doubled; the server is not quoted, so a semicolon in it would break the
                // string.
                string lStr1 = StrConnNomeServidor + OperadorIgual + lServidor + Separador;

                string lStr2 = StrConnNomeBaseDados + OperadorIgual + sBaseDados + Separador;

                string lStr3 = StrConnUsuario + OperadorIgual + Aspas + lUser + Aspas + Separador;
                
                string lStr4 = StrConnSenha + OperadorIgual + Aspas + lSenha.Replace("\"", "\"\"") + Aspas + Separador;

                if (Aplicacao.Descricao != string.Empty)
                {
                    // Unlike the user and password pairs, the application name is written without
                    // quotes.
                    lStr5 = StrConnAppName + OperadorIgual + Aplicacao.Descricao + Separador;
                }

                return lStr1 + lStr2 + lStr3 + lStr4 + lStr5;
            }
        }

        /// <summary>
        /// Returns the database name chosen by the most recent StringConexao call, and an empty
        /// string before the first one.
        /// </summary>
        public string BaseDeDados
        {
            get { return sBaseDados; }
        }


        #region IDadosParaLogin Members

        public string StringConexao()
        {
            return ConnectionString;
        }

        #endregion
    }
    
}
