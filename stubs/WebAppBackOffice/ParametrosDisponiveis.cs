// Stand-in da aplicação web implantada (WebAppBackOffice): só o que o utilitário TELVOVIO.SQL chama por reflexão.
using System.Collections.Generic;
using TELVOVIO.Modulos.DML;

namespace WebAppBackOffice
{
    public static class ParametrosDisponiveis
    {
        /// <summary>
        /// Parâmetros das rotinas da aplicação, gravados no acesso pelo utilitário (-R).
        /// </summary>
        public static List<ParametrosRotina> RetornaParametrosRotinasDisponiveis()
        {
            return new List<ParametrosRotina>
            {
                new ParametrosRotina { NomeRotina = "CADTAXA", Sequencial = 1, NomeParametro = "TAXAMAXIMA", DescricaoParametro = "Taxa máxima ao mês" },
                new ParametrosRotina { NomeRotina = "CADTAXA", Sequencial = 2, NomeParametro = "TAXAMINIMA", DescricaoParametro = "Taxa mínima ao mês" },
                new ParametrosRotina { NomeRotina = "RELPRODUCAO", Sequencial = 1, NomeParametro = "DIASRETROATIVOS", DescricaoParametro = "Dias retroativos do relatório" }
            };
        }
    }
}
