using System;
using System.IO;
using System.Reflection;

namespace TELVOVIO.Util
{
    /// <summary>
    /// Diretórios e versão da aplicação.
    /// </summary>
    public static class Arquivos
    {
        public static string GetCorrenteDirectory()
        {
            return Directory.GetCurrentDirectory();
        }

        /// <summary>
        /// Diretório de onde o assembly foi carregado.
        /// </summary>
        public static string GetDirectory(Assembly pAssembly)
        {
            return Path.GetDirectoryName(pAssembly.Location);
        }

        /// <summary>
        /// Versão informativa do assembly (que pode trazer o changeset), ou a versão do assembly.
        /// </summary>
        public static object ObterChangeSetVersaoProduto(Assembly pAssembly)
        {
            var versao = pAssembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion;
            return String.IsNullOrWhiteSpace(versao) ? pAssembly.GetName().Version?.ToString() ?? String.Empty : versao;
        }
    }
}
