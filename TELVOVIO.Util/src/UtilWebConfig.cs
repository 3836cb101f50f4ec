using System;
using System.IO;

namespace TELVOVIO.Util
{
    /// <summary>
    /// Localiza os arquivos de menu de uma aplicação web publicada.
    /// </summary>
    public static class UtilWebConfig
    {
        public const string ArquivoRotinasFuncionalidades = "RotinasFuncionalidades.xml";

        public static bool ExisteWebSiteMap(string pDiretorio)
        {
            return PegarArquivoWebSiteMap(pDiretorio) != String.Empty;
        }

        /// <summary>
        /// Caminho do arquivo .sitemap do diretório (Web.sitemap quando houver mais de um), ou
        /// vazio quando não existir.
        /// </summary>
        public static string PegarArquivoWebSiteMap(string pDiretorio)
        {
            if (String.IsNullOrEmpty(pDiretorio) || !Directory.Exists(pDiretorio))
            {
                return String.Empty;
            }

            string webSiteMap = Path.Combine(pDiretorio, "Web.sitemap");
            if (File.Exists(webSiteMap))
            {
                return webSiteMap;
            }

            string[] arquivos = Directory.GetFiles(pDiretorio, "*.sitemap");
            Array.Sort(arquivos);
            return arquivos.Length > 0 ? arquivos[0] : String.Empty;
        }

        /// <summary>
        /// Caminho do arquivo RotinasFuncionalidades.xml do diretório, ou vazio quando não existir.
        /// </summary>
        public static string PegarArquivoRotinasFuncionalidades(string pDiretorio)
        {
            string arquivo = Path.Combine(pDiretorio ?? String.Empty, ArquivoRotinasFuncionalidades);
            return File.Exists(arquivo) ? arquivo : String.Empty;
        }
    }
}
