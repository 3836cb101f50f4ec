using System;
using System.Reflection;

namespace TELVOVIO.Util
{
    /// <summary>
    /// Identificação da aplicação em execução.
    /// </summary>
    public static class Aplicacao
    {
        /// <summary>
        /// Nome do assembly de entrada (usado como Application Name nas conexões); vazio quando
        /// não houver.
        /// </summary>
        public static string Descricao
        {
            get
            {
                return Assembly.GetEntryAssembly()?.GetName().Name ?? String.Empty;
            }
        }
    }
}
