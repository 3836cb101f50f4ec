/*
 * Picks a display version for an assembly: the informational version, else the file version, else
 * the assembly version, else the fixed text "não determinada". An attribute value that is blank or
 * only whitespace is treated as absent.
 */
using System.Reflection;

namespace TELVOVIO.SQL;

/// <summary>
/// Resolve a identificação da aplicação publicada a partir dos metadados de build.
/// </summary>
internal static class ApplicationVersion
{
    internal static string GetDisplayVersion(Assembly assembly)
    {
        var informationalVersion = assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()
            ?.InformationalVersion;
        if (!string.IsNullOrWhiteSpace(informationalVersion))
            return informationalVersion;

        var fileVersion = assembly.GetCustomAttribute<AssemblyFileVersionAttribute>()?.Version;
        if (!string.IsNullOrWhiteSpace(fileVersion))
            return fileVersion;

        return assembly.GetName().Version?.ToString()
            ?? "não determinada";
    }
}
