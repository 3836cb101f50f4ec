using TELVOVIO.Util;
using System;
using System.IO;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace TELVOVIO.Dados
{
    /// <summary>
    /// Classe que obtem os dados necessários a partir de um arquivo UDL
    /// para a autenticação em login.
    /// </summary>
    class DadosParaAcessoUDL : IDadosParaLogin
    {
        private string sistema = string.Empty;
        private string sTipoRecuperacao = string.Empty;
        private string sBaseDeDados = string.Empty; 
        private IUsuSenha UsuSenhaBase;
        private tpCliDB sTipoBanco;
        private string udlFromJson = string.Empty;

        /// <summary>
        /// Retorna a base de dados do Server Cadastrada no arquivo UDL
        /// </summary>
        public string BaseDeDados
        {
            get { return sBaseDeDados;   }
        }

        /// <summary>
        /// Retorna a string de conexão do banco de dados
        /// </summary>
        public string ConnectionString
        {
            get { return StringConexao(); }
        }

        /// <summary>
        /// Uma instância da DadosParaAcessoUDL
        /// </summary>
        /// <param name="pSistema">O nome do sistema para se carregar o arquivo UDL associado</param>
        public DadosParaAcessoUDL(string pSistema)
            : this(pSistema, string.Empty)
        { }

        /// <summary>
        /// Uma instância da DadosParaAcessoUDL
        /// </summary>
        /// <param name="pSistema">O nome do sistema para se carregar o arquivo UDL associado</param>
        /// <param name="pTipoDeRecuperacaoUsuarioSenhaBase">O tipo de recuperação de usuário e senha da base de dados
        /// 'UsuarioBancoDados_API': Recupera o usuário e senha da base de dados a partir da sessão do usuário logado na API
        /// 'UsuarioBancoDados': Recupera o usuário e senha da base de dados a partir do arquivo SecurityConnect.config, chave UserDB.
        /// [Vazio]: Recupera o usuário e senha da base de dados a partir dos arquivos de constantes em Ambiente.cs testando o arquivo MLIB_SECURITY.INI
        /// e se não conseguir é exibido uma tela para o usuário entrar com o usuário e senha
        /// </param>
        public DadosParaAcessoUDL(string pSistema, string pTipoDeRecuperacaoUsuarioSenhaBase)
            : this(pSistema, pTipoDeRecuperacaoUsuarioSenhaBase, tpCliDB.SQL)
        { }

        /// <summary>
        /// Uma instância da DadosParaAcessoUDL
        /// </summary>
        /// <param name="pSistema">O nome do sistema para se carregar o arquivo UDL associado</param>
        /// <param name="pTipoDeRecuperacaoUsuarioSenhaBase">O tipo de recuperação de usuário e senha da base de dados
        /// 'UsuarioBancoDados_API': Recupera o usuário e senha da base de dados a partir da sessão do usuário logado na API
        /// 'UsuarioBancoDados': Recupera o usuário e senha da base de dados a partir do arquivo SecurityConnect.config, chave UserDB.
        /// [Vazio]: Recupera o usuário e senha da base de dados a partir dos arquivos de constantes em Ambiente.cs testando o arquivo MLIB_SECURITY.INI
        /// e se não conseguir é exibido uma tela para o usuário entrar com o usuário e senha
        /// </param>
        /// <param name="pTipoBanco">Tipo do Banco de Dados
        /// SQL,MySQL...
        /// </param>
        public DadosParaAcessoUDL(string pSistema, string pTipoDeRecuperacaoUsuarioSenhaBase, tpCliDB pTipoBanco)
        {
            sistema = pSistema;
            sTipoRecuperacao = pTipoDeRecuperacaoUsuarioSenhaBase;
            sTipoBanco = pTipoBanco;
        }

        /// <summary>
        /// Rebuilds a connection string from every Name=Value pair in the UDL file. It drops the
        /// credential keys, and Provider when asked on desktop, so the credentials passed in are
        /// the only ones in the result. It also stores Initial Catalog in sBaseDeDados, so
        /// BaseDeDados is filled only after a connection string has been built.
        /// </summary>
        private string UdlToStringConection(string pFileUdl, string usu, string senha, bool pRetiraProvider)
        {
            string[] valoresPreservados;
            // Outside desktop, Provider is always kept, whatever pRetiraProvider says.
            if (Ambiente.tpcliac != tpcliac.DESKTOP)
            {
                valoresPreservados = new string[] { "User ID", "Password", "Persist Security Info" };
            }
            else
            {
                if (pRetiraProvider)
                    valoresPreservados = new string[] { "User ID", "Password", "Provider", "Persist Security Info" };
                else
                    valoresPreservados = new string[] { "User ID", "Password", "Persist Security Info" };
            }
            string strRetorno = string.Empty;

            char[] separador1 = { ';' };
            char[] separador2 = { '=' };

            using (StreamReader m = new StreamReader(pFileUdl))
            {
                // Pega a string de conexão no arquivo UDL
                string linhaUdl = m.ReadLine();
                while (linhaUdl != null)
                {
                    //Confere pares de Propriedade=Valor
                    string[] pares = linhaUdl.Split(separador1);
                    for (int iCol = 0; iCol < pares.Length; iCol++)
                    {
                        // Pieces without '=' are skipped, such as the empty tail after the last
                        // ';' or header lines. The whole original pair, not the split parts, is
                        // what gets copied.
                        string[] listaDePropriedades = pares[iCol].Split(separador2);
                        bool bPreservarParOrigem = false;
                        if (listaDePropriedades.Length > 1)
                        {
                            if (listaDePropriedades[0] == "Initial Catalog")
                            {
                                sBaseDeDados = listaDePropriedades[1];
                            }

                            // Verifica valores que serão preservados
                            for (int celulaCol = 0; celulaCol < valoresPreservados.Length; celulaCol++)
                            {
                                // The key match is exact and case-sensitive, so "user id" would be
                                // copied, not dropped.
                                if (valoresPreservados[celulaCol] == listaDePropriedades[0])
                                {
                                    bPreservarParOrigem = true;
                                    break;
                                }
                            }

                            if (!bPreservarParOrigem)
                            {
                                strRetorno += pares[iCol] + ";";
                            }
                        }
                    }
                    linhaUdl = m.ReadLine();
                }
                m.Close();
            }
            
            // Seta usuario e senha na chave
            if (strRetorno.IndexOf("Integrated Security", StringComparison.Ordinal) == -1)
            {
                // Doubling embedded quotes keeps a password inside one value, e.g. ab"c becomes
                // Password="ab""c". Every copied pair already ends in ';', so no separator is
                // needed before User ID.
                strRetorno += "User ID=\"" + usu + "\";Password=\"" + senha.Replace("\"", "\"\"") + "\"";
            }

            // Configura nome da aplicação na conexão com o banco de dados
            if (Aplicacao.Descricao != string.Empty)
            {
                strRetorno += ";Application Name=\"" + Aplicacao.Descricao + "\"";
            }

            return strRetorno;
        }

        /// <summary>
        /// Obtem a string de conexão a partir do arquivo .UDL
        /// </summary>
        /// <returns>
        /// string de conexão do .UDL
        /// </returns>
        public string StringConexao()
        {
            return StringConexao(true);
        }

        /// <summary>
        /// Obtem a string de conexão a partir do arquivo .UDL
        /// </summary>
        /// <returns>
        /// string de conexão do .UDL
        /// </returns>
        public string StringConexao(bool pRetiraProvider)
        {
            // The UDL file is looked up in this order: the assembly's directory, then the
            // DiretorioUdls app setting, then Ambiente.DirConfig, then DiretorioUdls read from an
            // appsettings*.json file.
            string directory = Arquivos.GetDirectory(Assembly.GetExecutingAssembly());

            // Verifica se é para criar usuário e senha base
            if (UsuSenhaBase == null)
            {
                // The credentials source is created on the first call and reused by later calls on
                // this instance.
                UsuSenhaBase = FactoryDados.CreateDadosUsu(string.Empty, string.Empty, sTipoRecuperacao);
            }

            // verifica se a udl está no diretório base
            string udlFile = Path.Combine(directory, sistema + ".UDL");
            if (File.Exists(udlFile))
            {
                FactoryDados.Logger?.Trace("Carregando string de conexao do diretorio base: {0}", udlFile);
                return UdlToStringConection(udlFile, UsuSenhaBase.Usuario(), UsuSenhaBase.Senha(), pRetiraProvider);
            }

            // carrega do DiretorioUdls do appSettings caso tenha
            udlFile = ManagerAppSettings.GetValue("DiretorioUdls");
            // When the setting exists, the file's existence is not checked, and a wrong directory
            // shows up as an exception from StreamReader.
            if (!string.IsNullOrEmpty(udlFile))
            {
                FactoryDados.Logger?.Trace("Carregando string de conexao da configuração do AppSettings.config: {0}", udlFile);
                udlFile = Path.Combine(udlFile, sistema + ".UDL");
            }
            else
            {
                udlFile = Path.Combine(Ambiente.DirConfig, sistema + ".UDL");
                if (!File.Exists(udlFile))
                {
                    // APP_CONFIG_FILE names the current AppDomain's configuration file. The JSON
                    // lookup applies only when its file name starts with appsettings and ends in
                    // .json.
                    string configFile = AppDomain.CurrentDomain.GetData("APP_CONFIG_FILE")?.ToString();

                    // verifica se os arquivos de config sâo .JSON
                    if (Path.GetFileName(configFile)?.StartsWith("appsettings") == true && configFile.EndsWith(".json"))
                    {
                        udlFile = GetUdlPathFromJson(configFile);
                        FactoryDados.Logger?.Trace("Carregando string de conexão do arquivo appsettings.json: {0}", udlFile);
                    }
                }
            }

            return UdlToStringConection(udlFile, UsuSenhaBase.Usuario(), UsuSenhaBase.Senha(), pRetiraProvider);
        }

        /// <summary>
        /// carrega o caminho do UDL do JSON 
        /// </summary>
        /// <param name="configFile"></param>
        /// <returns></returns>
        private string GetUdlPathFromJson(string configFile)
        {
            // The directory found in the JSON is cached per instance. A missing key is not cached,
            // so the file is read again on the next call.
            if (!string.IsNullOrEmpty(udlFromJson))
                return Path.Combine(udlFromJson, sistema + ".UDL");

            JObject configJson = JObject.Parse(File.ReadAllText(configFile));
            if (configJson.TryGetValue("DiretorioUdls", out JToken diretorioUdls))
            {
                udlFromJson = diretorioUdls.ToObject<string>();
                return Path.Combine(udlFromJson, sistema + ".UDL");
            }

            // Callers then build the path from an empty string.
            return string.Empty;
        }
    }
}
