using System;

namespace TELVOVIO.Util.Atributos
{
    /// <summary>
    /// Marca os itens que terão os recursos de retorno de fluxo bloqueados
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class BloqueiaRetornoFluxo : Attribute
    {
    }
}
