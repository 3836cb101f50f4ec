/*
 * Finds the types in an assembly that declare Log API rules, and the BKS assemblies it references.
 * It reads the assembly file's metadata directly and selects types with at least one method
 * carrying a rule attribute, matched by full type name. Those names are then resolved through
 * reflection, failing if any cannot be resolved. A separate walk collects the assembly and its
 * transitive "BKS." references within the assembly's own load context.
 */
using System.Reflection;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using System.Runtime.Loader;

namespace TELVOVIO.SQL;

internal static class LogApiRuleCandidateTypeLoader
{
    /// <summary>
    /// Names are compared exactly, case included; both ExternalService spellings are listed because
    /// metadata stores the attribute type's literal name.
    /// </summary>
    private static readonly HashSet<string> RuleAttributeNames = new(StringComparer.Ordinal)
    {
        "BKS.Logs.Attributes.LogApiRuleAttribute",
        "BKS.Padrao.Atributos.ExternalService",
        "BKS.Padrao.Atributos.ExternalServiceAttribute"
    };

    internal static IReadOnlyList<Type> Load(Assembly assembly)
    {
        ArgumentNullException.ThrowIfNull(assembly);

        // Metadata comes from the file on disk, so an assembly with no Location, such as one
        // loaded from bytes, or one whose file is gone, fails here.
        if (string.IsNullOrWhiteSpace(assembly.Location) || !File.Exists(assembly.Location))
        {
            throw new InvalidOperationException(
                $"O assembly '{assembly.FullName}' não possui arquivo disponível para leitura de metadados.");
        }

        using var stream = File.OpenRead(assembly.Location);
        using var peReader = new PEReader(stream);
        var reader = peReader.GetMetadataReader();

        var typeNames = new List<string>();
        // Collects the full names of types that have a method with a rule attribute, reading the
        // metadata tables only.
        foreach (var typeHandle in reader.TypeDefinitions)
        {
            var typeDefinition = reader.GetTypeDefinition(typeHandle);
            if (DeclaresRule(reader, typeDefinition))
                typeNames.Add(GetTypeFullName(reader, typeHandle));
        }

        var types = new List<Type>();
        var unresolved = new List<string>();
        // Any names that cannot be resolved are gathered so the exception lists all of them at
        // once.
        foreach (var typeName in typeNames.Distinct(StringComparer.Ordinal))
        {
            var type = assembly.GetType(typeName, throwOnError: false, ignoreCase: false);
            if (type is null)
                unresolved.Add(typeName);
            else
                types.Add(type);
        }

        if (unresolved.Count > 0)
        {
            throw new InvalidOperationException(
                "Não foi possível carregar tipos que declaram regras de Log API: " +
                string.Join(", ", unresolved.OrderBy(name => name, StringComparer.Ordinal)));
        }

        // Results are ordered by FullName, ordinal.
        return types.OrderBy(type => type.FullName, StringComparer.Ordinal).ToArray();
    }

    /// <summary>
    /// Breadth-first walk from the given assembly over references whose names start with "BKS.",
    /// keyed by simple name ignoring case so each name is visited once. Assemblies already loaded
    /// in the same context are reused; others are loaded through that context, which throws if it
    /// cannot find them. The root comes first in the result, then the rest by name.
    /// </summary>
    internal static IReadOnlyList<Assembly> LoadApplicationAssemblies(Assembly assembly)
    {
        ArgumentNullException.ThrowIfNull(assembly);

        var loadContext = AssemblyLoadContext.GetLoadContext(assembly)
            ?? throw new InvalidOperationException($"Não foi possível identificar o contexto do assembly '{assembly.FullName}'.");

        var resolved = new Dictionary<string, Assembly>(StringComparer.OrdinalIgnoreCase);
        var pending = new Queue<Assembly>();
        pending.Enqueue(assembly);

        while (pending.Count > 0)
        {
            var current = pending.Dequeue();
            var currentName = current.GetName().Name ?? current.FullName;
            if (string.IsNullOrWhiteSpace(currentName) || resolved.ContainsKey(currentName))
                continue;

            resolved.Add(currentName, current);

            foreach (var reference in current.GetReferencedAssemblies()
                .Where(IsLanlalorAssembly)
                .OrderBy(item => item.Name, StringComparer.OrdinalIgnoreCase))
            {
                var referenceName = reference.Name ?? string.Empty;
                if (resolved.ContainsKey(referenceName))
                    continue;

                var dependency = loadContext.Assemblies.FirstOrDefault(item =>
                        string.Equals(item.GetName().Name, referenceName, StringComparison.OrdinalIgnoreCase))
                    ?? loadContext.LoadFromAssemblyName(reference);

                pending.Enqueue(dependency);
            }
        }

        return resolved.Values
            .OrderBy(item => item == assembly ? 0 : 1)
            .ThenBy(item => item.GetName().Name, StringComparer.OrdinalIgnoreCase)
            .ToArray();
    }

    private static bool IsLanlalorAssembly(AssemblyName assemblyName)
    {
        return assemblyName.Name?.StartsWith("BKS.", StringComparison.OrdinalIgnoreCase) == true;
    }

    /// <summary>
    /// Only method-level attributes are examined; the type qualifies on its first match.
    /// </summary>
    private static bool DeclaresRule(MetadataReader reader, TypeDefinition typeDefinition)
    {
        foreach (var methodHandle in typeDefinition.GetMethods())
        {
            var method = reader.GetMethodDefinition(methodHandle);
            foreach (var attributeHandle in method.GetCustomAttributes())
            {
                var attributeTypeName = GetAttributeTypeFullName(reader, attributeHandle);
                if (RuleAttributeNames.Contains(attributeTypeName))
                    return true;
            }
        }

        return false;
    }

    private static string GetAttributeTypeFullName(MetadataReader reader, CustomAttributeHandle attributeHandle)
    {
        var attribute = reader.GetCustomAttribute(attributeHandle);
        // The constructor is a MethodDefinition when the attribute type is defined in this
        // assembly and a MemberReference when it comes from another; any other kind yields an
        // empty string, which is never in RuleAttributeNames.
        var parent = attribute.Constructor.Kind switch
        {
            HandleKind.MethodDefinition => (EntityHandle)reader.GetMethodDefinition((MethodDefinitionHandle)attribute.Constructor).GetDeclaringType(),
            HandleKind.MemberReference => reader.GetMemberReference((MemberReferenceHandle)attribute.Constructor).Parent,
            _ => default
        };

        return parent.Kind switch
        {
            HandleKind.TypeReference => GetTypeFullName(reader, (TypeReferenceHandle)parent),
            HandleKind.TypeDefinition => GetTypeFullName(reader, (TypeDefinitionHandle)parent),
            _ => string.Empty
        };
    }

    /// <summary>
    /// Joins only the reference's own namespace and name, e.g. "BKS.Logs.Attributes" and
    /// "LogApiRuleAttribute".
    /// </summary>
    private static string GetTypeFullName(MetadataReader reader, TypeReferenceHandle handle)
    {
        var type = reader.GetTypeReference(handle);
        var name = reader.GetString(type.Name);
        var namespaceName = reader.GetString(type.Namespace);
        return string.IsNullOrWhiteSpace(namespaceName) ? name : namespaceName + "." + name;
    }

    /// <summary>
    /// Nested types carry an empty namespace in metadata, so the name is built from the enclosing
    /// type with "+", the form reflection uses: Inner inside A.Outer gives "A.Outer+Inner".
    /// </summary>
    private static string GetTypeFullName(MetadataReader reader, TypeDefinitionHandle handle)
    {
        var type = reader.GetTypeDefinition(handle);
        var name = reader.GetString(type.Name);
        var declaringType = type.GetDeclaringType();
        if (!declaringType.IsNil)
            return GetTypeFullName(reader, declaringType) + "+" + name;

        var namespaceName = reader.GetString(type.Namespace);
        return string.IsNullOrWhiteSpace(namespaceName) ? name : namespaceName + "." + name;
    }
}
