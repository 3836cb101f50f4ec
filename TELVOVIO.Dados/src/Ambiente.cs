using System;
using System.IO;
using TELVOVIO.Util;

namespace TELVOVIO.Dados
{
    /// <summary>
    /// Configuração do ambiente da camada de dados: arquivo de configuração, diretório das UDLs
    /// e do arquivo de segurança, tipo de cliente.
    /// </summary>
    public static class Ambiente
    {
        /// <summary>
        /// Arquivo com o usuário e a senha da base de dados, procurado em DirConfig.
        /// </summary>
        public const string ARQUIVO_SEGURANCA = "MLIB_SECURITY.INI";
        public const string SECAO_SEGURANCA = "SEGURANCA";
        public const string CHAVE_USUARIO = "USUARIO";
        public const string CHAVE_SENHA = "SENHA";

        private static string arquivoConfig = string.Empty;

        /// <summary>
        /// Tipo do cliente; o utilitário de console é um cliente desktop.
        /// </summary>
        public static tpcliac tpcliac { get; set; } = tpcliac.DESKTOP;

        /// <summary>
        /// Tipo do banco das UDLs, pela chave "TipoBanco" da configuração (SQL ou MySQL; SQL quando
        /// ausente).
        /// </summary>
        public static tpCliDB TipoBanco
        {
            get
            {
                Enum.TryParse(ManagerAppSettings.GetValue("TipoBanco"), true, out tpCliDB tipo);
                return tipo;
            }
        }

        /// <summary>
        /// Diretório do arquivo de configuração; sem arquivo configurado, o diretório corrente.
        /// </summary>
        public static string DirConfig
        {
            get
            {
                if (string.IsNullOrEmpty(arquivoConfig))
                    return Arquivos.GetCorrenteDirectory();
                return Path.GetDirectoryName(arquivoConfig);
            }
        }

        /// <summary>
        /// Define o arquivo de configuração lido pelo ManagerAppSettings e o diretório DirConfig.
        /// </summary>
        /// <param name="pArquivoConfig">Caminho do arquivo de configuração</param>
        public static void SetaArquivoConfig(string pArquivoConfig)
        {
            arquivoConfig = Path.GetFullPath(pArquivoConfig);
            AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", arquivoConfig);
        }
    }
}
