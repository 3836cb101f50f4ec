using System;
using System.ComponentModel;
using System.Reflection;

namespace TELVOVIO.Util.Tipos
{
    /// <summary>
    /// Leitura dos atributos dos membros de um enum. Métodos comuns (não de extensão): as extensões
    /// são as de System.Extensoes.
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// Texto do atributo Description do membro, ou o nome do membro quando não houver.
        /// </summary>
        public static string ToDescription(Enum item)
        {
            var atributo = item.GetType().GetField(item.ToString())?.GetCustomAttribute<DescriptionAttribute>(false);
            return atributo != null ? atributo.Description : item.ToString();
        }

        /// <summary>
        /// Valor do atributo DefaultValue do membro como texto, ou null quando não houver.
        /// </summary>
        public static string ToDefaultValue(Enum enumerator)
        {
            var atributo = enumerator.GetType().GetField(enumerator.ToString())?.GetCustomAttribute<DefaultValueAttribute>(false);
            return atributo?.Value?.ToString();
        }
    }
}
