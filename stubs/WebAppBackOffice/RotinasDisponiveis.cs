// Stand-in da aplicação web implantada (WebAppBackOffice): só o que o utilitário TELVOVIO.SQL chama por reflexão.
using System.Collections.Generic;

namespace WebAppBackOffice
{
    public static class RotinasDisponiveis
    {
        /// <summary>
        /// Rotinas de menu que a aplicação oferece (a parte de roles do Web.sitemap após o "_").
        /// </summary>
        public static Dictionary<string, string> RetornarRotinasDisponiveis()
        {
            return new Dictionary<string, string>
            {
                { "CADCLIENTE", "Cadastro de clientes" },
                { "CADSEPARADOR", "Separador de cadastros" },
                { "CADTAXA", "Cadastro de taxas" },
                { "RELPRODUCAO", "Relatório de produção" }
            };
        }

        /// <summary>
        /// Funcionalidades que a aplicação oferece (roles do RotinasFuncionalidades.xml).
        /// </summary>
        public static Dictionary<string, string> RetornarRotinasFuncionalidades()
        {
            return new Dictionary<string, string>
            {
                { "FNAPROVAR", "Aprovar proposta" },
                { "FNEXPORTAR", "Exportar documentos" }
            };
        }
    }
}
