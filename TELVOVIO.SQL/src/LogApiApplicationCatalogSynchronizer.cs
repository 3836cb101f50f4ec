/*
 * Publishes the Log API catalog of a deployed application. It locates the single main DLL in a
 * publish directory and loads it in a collectible context. It then builds a publication of mapped
 * rules, sorted by key, with a SHA-256 hash over them. The publication is sent to the catalog
 * business object for the chosen product. The catalog is then read back to confirm that every
 * published rule key was stored. Any failure along the way is logged and reported as -1 instead of
 * being thrown.
 */
using System.Reflection;
using System.Runtime.Loader;
using System.Security.Cryptography;
using BKS.Acesso.BLL;
using BKS.Acesso.DML;
using BKS.Acesso.DML.TiposAcesso;
using BKS.Clientes;
using BKS.Logs.Discovery;
using BKS.Logs.Models;
using BKS.Util;

namespace TELVOVIO.SQL;

/// <summary>
/// Publica o catálogo Log API de uma aplicação a partir do pacote publicado no host.
/// </summary>
internal static class LogApiApplicationCatalogSynchronizer
{
    private const string NomeAppSettings = "appsettings.json";

    /// <summary>
    /// True only when the path is non-blank and appsettings.json exists directly inside it;
    /// LocalizarAssemblyPrincipal repeats this check but throws instead of returning false.
    /// </summary>
    internal static bool PossuiConfiguracaoAplicacao(string diretorioBase)
    {
        return !string.IsNullOrWhiteSpace(diretorioBase)
            && File.Exists(Path.Combine(diretorioBase, NomeAppSettings));
    }

    /// <summary>
    /// Returns 0 on success or when there are no rules to publish, and -1 when any step throws; the
    /// exception is logged, not rethrown, so the caller sees only the code.
    /// </summary>
    internal static int Sincronizar(string diretorioBase, int codigoProduto)
    {
        try
        {
            var produto = ResolverProdutoAcesso(codigoProduto);
            var caminhoAssembly = LocalizarAssemblyPrincipal(diretorioBase);
            var publicacao = CarregarPublicacao(caminhoAssembly);

            // The product is resolved before this point, so an unsupported product code still
            // yields -1 even for an application without rules.
            if (publicacao.Regras.Count == 0)
            {
                Program.Logger.Info(
                    "A aplicação {ApplicationId} não declarou regras de Log API. A sincronização não é necessária.",
                    publicacao.ApplicationId);
                return 0;
            }

            // Read only for the log line below.
            var diretorioUdls = ManagerAppSettings.GetValue("DiretorioUdls");
            Program.Logger.Info(
                "Sincronizando catálogo de Log API da aplicação {ApplicationId}. ProdutoAcesso={Produto}; Base={Base}; DiretorioUdls={DiretorioUdls}; Regras={Quantidade}.",
                publicacao.ApplicationId,
                produto,
                ObterBaseAcesso(produto),
                diretorioUdls,
                publicacao.Regras.Count);

            // Persist and then read back; if validation fails after Sincronizar, the catch returns
            // -1 and the result counts are never logged.
            var boCatalogo = new BoCatalogoLogApi(produto);
            var resultado = boCatalogo.Sincronizar(publicacao);
            ValidarCatalogoPersistido(boCatalogo, publicacao);

            Program.Logger.Info(
                "Catálogo de Log API sincronizado. ApplicationId={ApplicationId}; Incluidas={Incluidas}; Atualizadas={Atualizadas}; Reativadas={Reativadas}; Mantidas={Mantidas}; Obsoletas={Obsoletas}.",
                publicacao.ApplicationId,
                resultado.Incluidas,
                resultado.Atualizadas,
                resultado.Reativadas,
                resultado.Mantidas,
                resultado.Obsoletas);

            return 0;
        }
        catch (Exception ex)
        {
            Program.Logger.Error(
                ex,
                "Falha ao sincronizar o catálogo de Log API da aplicação publicada em {Diretorio}.",
                diretorioBase);
            return -1;
        }
    }

    /// <summary>
    /// Casts the code to TipoProduto and accepts only CONSIG and CARTAO; any other value, including
    /// one outside the enum, throws.
    /// </summary>
    internal static TipoProduto ResolverProdutoAcesso(int codigoProduto)
    {
        return (TipoProduto)codigoProduto switch
        {
            TipoProduto.CONSIG => TipoProduto.CONSIG,
            TipoProduto.CARTAO => TipoProduto.CARTAO,
            _ => throw new InvalidOperationException(
                $"Produto '{codigoProduto}' não possui base de catálogo Log API suportada.")
        };
    }

    internal static string LocalizarAssemblyPrincipal(string diretorioBase)
    {
        if (string.IsNullOrWhiteSpace(diretorioBase))
            throw new ArgumentException("Informe o diretório publicado da aplicação.", nameof(diretorioBase));

        var diretorio = Path.GetFullPath(diretorioBase);
        var appSettings = Path.Combine(diretorio, NomeAppSettings);
        if (!File.Exists(appSettings))
            throw new FileNotFoundException(
                "Arquivo appsettings.json não encontrado no diretório publicado.",
                appSettings);

        // Each top-level *.runtimeconfig.json marks an entry point; stripping that suffix and
        // adding .dll gives the candidate, e.g. "Api.runtimeconfig.json" becomes "Api.dll". A
        // candidate is kept only if that DLL exists.
        var assemblies = Directory.GetFiles(diretorio, "*.runtimeconfig.json", SearchOption.TopDirectoryOnly)
            .Select(arquivo => arquivo[..^".runtimeconfig.json".Length] + ".dll")
            .Where(File.Exists)
            .OrderBy(arquivo => arquivo, StringComparer.OrdinalIgnoreCase)
            .ToList();

        // Exactly one candidate is required; none or several throw, and several are listed by file
        // name.
        if (assemblies.Count == 0)
            throw new FileNotFoundException(
                "Não foi possível identificar o assembly principal. Informe o diretório gerado pelo dotnet publish, contendo appsettings.json, runtimeconfig.json e DLL.");

        if (assemblies.Count > 1)
            throw new InvalidOperationException(
                "Mais de um assembly principal foi encontrado no diretório publicado: " +
                string.Join(", ", assemblies.Select(Path.GetFileName)));

        return assemblies[0];
    }

    internal static PublicacaoCatalogoLogApi CriarPublicacao(Assembly assembly)
    {
        if (assembly is null)
            throw new ArgumentNullException(nameof(assembly));

        // Sorting by key, ignoring case, makes the list order and the hash independent of
        // discovery order.
        var regras = LogApiRuleDiscovery.Discover(assembly)
            .Select(MapearRegra)
            .OrderBy(regra => regra.RuleKey, StringComparer.OrdinalIgnoreCase)
            .ToList();

        // Falls back to the assembly version and then to an empty string; unlike
        // ApplicationVersion, the file version is not consulted.
        var versao = assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()
            ?.InformationalVersion ?? assembly.GetName().Version?.ToString() ?? string.Empty;

        return new PublicacaoCatalogoLogApi
        {
            ApplicationId = assembly.GetName().Name ?? string.Empty,
            VersaoCatalogo = versao,
            HashCatalogo = CalcularHash(regras),
            Regras = regras
        };
    }

    internal static PublicacaoCatalogoLogApi CarregarPublicacao(string caminhoAssembly)
    {
        var caminhoCompleto = Path.GetFullPath(caminhoAssembly);
        // The context is unloaded when this scope ends. CriarPublicacao runs inside it, and the
        // result holds strings, bools, ints and lists of those, as MapearRegra builds them.
        using var loadContext = new ApplicationAssemblyLoadContext(caminhoCompleto);
        var assembly = loadContext.LoadFromAssemblyPath(caminhoCompleto);
        return CriarPublicacao(assembly);
    }

    /// <summary>
    /// A null name falls back to the key, and other null texts become empty; enum values are
    /// converted to their int values.
    /// </summary>
    private static RegraPublicadaLogApi MapearRegra(LogApiRuleMetadata regra)
    {
        return new RegraPublicadaLogApi
        {
            RuleKey = regra.Key,
            ChaveInferida = !regra.HasExplicitKey,
            Nome = regra.Nome ?? regra.Key,
            Descricao = regra.Descricao ?? string.Empty,
            Parceiro = regra.Parceiro ?? string.Empty,
            Grupo = regra.Grupo ?? string.Empty,
            AssemblyName = regra.AssemblyName,
            TipoDeclarante = regra.DeclaringTypeFullName,
            Metodo = regra.MethodName,
            Origem = (int)regra.DeclarationSource,
            Aliases = regra.LegacyAliases.ToList(),
            Produtos = regra.Products.Select(produto => (int)produto).ToList(),
            Integracoes = regra.Integrations.Select(integracao => (int)integracao).ToList()
        };
    }

    /// <summary>
    /// Each field is length-prefixed so boundaries stay unambiguous: ("ab","c") gives "2:ab|1:c|"
    /// while ("a","bc") gives "1:a|2:bc|". List fields are sorted before joining, so their order
    /// does not affect the hash. The digest is SHA-256 over UTF-8, returned as uppercase hex.
    /// </summary>
    private static string CalcularHash(IEnumerable<RegraPublicadaLogApi> regras)
    {
        var conteudo = new System.Text.StringBuilder();
        foreach (var regra in regras)
        {
            Adicionar(conteudo, regra.RuleKey);
            Adicionar(conteudo, regra.ChaveInferida.ToString());
            Adicionar(conteudo, regra.Nome);
            Adicionar(conteudo, regra.Descricao);
            Adicionar(conteudo, regra.Parceiro);
            Adicionar(conteudo, regra.Grupo);
            Adicionar(conteudo, regra.AssemblyName);
            Adicionar(conteudo, regra.TipoDeclarante);
            Adicionar(conteudo, regra.Metodo);
            Adicionar(conteudo, regra.Origem.ToString());
            Adicionar(conteudo, string.Join(",", regra.Aliases.OrderBy(item => item)));
            Adicionar(conteudo, string.Join(",", regra.Produtos.OrderBy(item => item)));
            Adicionar(conteudo, string.Join(",", regra.Integracoes.OrderBy(item => item)));
        }

        return Convert.ToHexString(SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(conteudo.ToString())));
    }

    /// <summary>
    /// A null value is written as "0:|", the same as an empty string.
    /// </summary>
    private static void Adicionar(System.Text.StringBuilder destino, string? valor)
    {
        var conteudo = valor ?? string.Empty;
        destino.Append(conteudo.Length).Append(':').Append(conteudo).Append('|');
    }

    /// <summary>
    /// Throws if any published RuleKey, compared ignoring case, is missing from the persisted rules
    /// of this ApplicationId; the missing keys are listed in sorted order.
    /// </summary>
    private static void ValidarCatalogoPersistido(BoCatalogoLogApi boCatalogo,
        PublicacaoCatalogoLogApi publicacao)
    {
        var catalogoPersistido = boCatalogo.Consultar(publicacao.ApplicationId, false);
        var persistidas = catalogoPersistido.Regras
            .Where(regra => string.Equals(regra.ApplicationId, publicacao.ApplicationId, StringComparison.OrdinalIgnoreCase))
            .Select(regra => regra.RuleKey)
            .ToHashSet(StringComparer.OrdinalIgnoreCase);

        var pendentes = publicacao.Regras
            .Select(regra => regra.RuleKey)
            .Where(regra => !persistidas.Contains(regra))
            .OrderBy(regra => regra, StringComparer.OrdinalIgnoreCase)
            .ToList();

        if (pendentes.Count > 0)
            throw new InvalidOperationException(
                "A sincronização terminou sem persistir as regras: " + string.Join(", ", pendentes));
    }

    /// <summary>
    /// Any product other than CONSIG maps to the CARTAO base name; the value is used only in the
    /// log line.
    /// </summary>
    private static string ObterBaseAcesso(TipoProduto produto)
    {
        return produto == TipoProduto.CONSIG
            ? "BPOACECONSIG"
            : "BPOACECARTAO";
    }

    /// <summary>
    /// Resolves only what the application's deps.json lists; a null result lets the default context
    /// supply the assembly. Dispose calls Unload, so a using block ends the context.
    /// </summary>
    private sealed class ApplicationAssemblyLoadContext : AssemblyLoadContext, IDisposable
    {
        private readonly AssemblyDependencyResolver _resolver;

        internal ApplicationAssemblyLoadContext(string caminhoAssembly)
            : base(isCollectible: true)
        {
            _resolver = new AssemblyDependencyResolver(caminhoAssembly);
        }

        protected override Assembly? Load(AssemblyName assemblyName)
        {
            var caminho = _resolver.ResolveAssemblyToPath(assemblyName);
            return caminho is null ? null : LoadFromAssemblyPath(caminho);
        }

        public void Dispose()
        {
            Unload();
        }
    }
}
