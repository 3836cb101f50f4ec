// Stand-in da aplicação web implantada (WebAppBackOffice): só o que o utilitário TELVOVIO.SQL chama por reflexão.
using System;
using System.IO;
using NLog;

namespace WebAppBackOffice
{
    public static class GravaLog
    {
        /// <summary>
        /// Carrega o NLog.config da aplicação, na pasta que o utilitário informa em JDSQL_BASE_PATH.
        /// </summary>
        /// <returns>0 quando carregado, 1 quando a aplicação não tem NLog.config</returns>
        public static int ConfigureNLog()
        {
            string arquivo = Path.Combine(Convert.ToString(AppDomain.CurrentDomain.GetData("JDSQL_BASE_PATH")), "NLog.config");
            if (!File.Exists(arquivo))
                return 1;

            LogManager.Setup().LoadConfigurationFromFile(arquivo);
            return 0;
        }
    }
}
