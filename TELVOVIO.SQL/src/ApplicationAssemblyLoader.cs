/*
 * Loads an application assembly from a file path into its own load context and caches it by full
 * path, so later calls for the same file return the same Assembly. Each context resolves
 * dependencies through the application's deps.json, falling back to a DLL of the same name in the
 * assembly's directory. A fixed list of names is taken from the default context instead, so the
 * host and the application share those types. Framework names are left to the default context.
 */
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.Loader;

namespace TELVOVIO.SQL;

/// <summary>
/// Carrega assemblies da aplicação e suas bibliotecas privadas no mesmo contexto,
/// deixando compartilhados apenas os assemblies BKS e NLog usados pelo catálogo Log API.
/// </summary>
internal static class ApplicationAssemblyLoader
{
    /// <summary>
    /// Keyed by full path, ignoring case, so each distinct file gets one context and one Assembly
    /// instance; this class only ever adds entries, so loaded contexts stay referenced for the life
    /// of the process.
    /// </summary>
    private static readonly ConcurrentDictionary<string, Assembly> Assemblies =
        new(StringComparer.OrdinalIgnoreCase);

    internal static Assembly Load(string assemblyPath)
    {
        // Normalizing first makes a relative path and its absolute form share one cache entry.
        var caminhoCompleto = Path.GetFullPath(assemblyPath);
        return Assemblies.GetOrAdd(caminhoCompleto, LoadCore);
    }

    private static Assembly LoadCore(string assemblyPath)
    {
        var loadContext = new ApplicationLoadContext(assemblyPath);
        return loadContext.LoadFromAssemblyPath(assemblyPath);
    }

    private sealed class ApplicationLoadContext : AssemblyLoadContext
    {
        /// <summary>
        /// These names are taken from the default context so their types are the same on both
        /// sides; other non-framework names get a private copy when a file is found.
        /// </summary>
        private static readonly HashSet<string> SharedAssemblies =
            new(StringComparer.OrdinalIgnoreCase)
            {
                "BKS.Logs",
                "BKS.Clientes",
                "BKS.Util",
                "BKS.Padrao",
                "NLog",
                "NLog.Database"
            };

        private readonly string _applicationDirectory;
        private readonly AssemblyDependencyResolver _resolver;

        internal ApplicationLoadContext(string mainAssemblyPath)
            : base($"TELVOVIO.SQL:{Path.GetFileNameWithoutExtension(mainAssemblyPath)}")
        {
            _applicationDirectory = Path.GetDirectoryName(mainAssemblyPath)
                ?? throw new ArgumentException("O assembly da aplicação deve possuir um diretório válido.", nameof(mainAssemblyPath));
            _resolver = new AssemblyDependencyResolver(mainAssemblyPath);
        }

        protected override Assembly? Load(AssemblyName assemblyName)
        {
            var assemblyShared = assemblyName.Name ?? string.Empty;
            // If the shared assembly is not yet loaded in the default context, FirstOrDefault
            // yields null, and a null result makes the runtime resolve it through the default
            // context instead.
            if (SharedAssemblies.Contains(assemblyShared))
                return AssemblyLoadContext.Default.Assemblies
                    .FirstOrDefault(a => string.Equals(
                        a.GetName().Name,
                        assemblyName.Name,
                        StringComparison.OrdinalIgnoreCase));

            // Returning null sends mscorlib, netstandard, any name starting with System, and blank
            // names to the default context.
            if (IsFrameworkAssembly(assemblyName.Name))
                return null;

            var resolvedPath = _resolver.ResolveAssemblyToPath(assemblyName);
            // When deps.json has no entry, the fallback is the name plus .dll next to the main
            // assembly; for "Foo" that is "<dir>/Foo.dll", loaded only if the file exists.
            if (string.IsNullOrWhiteSpace(resolvedPath))
                resolvedPath = Path.Combine(_applicationDirectory, $"{assemblyName.Name}.dll");

            return File.Exists(resolvedPath)
                ? LoadFromAssemblyPath(resolvedPath)
                : null;
        }

        protected override IntPtr LoadUnmanagedDll(string unmanagedDllName)
        {
            var resolvedPath = _resolver.ResolveUnmanagedDllToPath(unmanagedDllName);
            // IntPtr.Zero lets the runtime fall back to its normal native library probing.
            return string.IsNullOrWhiteSpace(resolvedPath)
                ? IntPtr.Zero
                : LoadUnmanagedDllFromPath(resolvedPath);
        }

        private static bool IsFrameworkAssembly(string? assemblyName)
            => string.IsNullOrWhiteSpace(assemblyName)
                || assemblyName.Equals("mscorlib", StringComparison.OrdinalIgnoreCase)
                || assemblyName.Equals("netstandard", StringComparison.OrdinalIgnoreCase)
                || assemblyName.StartsWith("System", StringComparison.OrdinalIgnoreCase);
    }
}
