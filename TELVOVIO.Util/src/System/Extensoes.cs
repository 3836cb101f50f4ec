using TELVOVIO.Util.Tipos;
using System;

namespace System
{
    /// <summary>
    /// Extensão da classe ENUM
    /// </summary>
    [Obsolete("A ser excluida em versão futura", false)]
    public static class Extensoes
    {
        ///// <summary>
        ///// Obtem o valor de correspondetne a descrição do atributo "Descrition" , 
        ///// caso o atributo não exista é retornado o valor da raiz da propriedade.
        ///// </summary>
        ///// <param name="item"></param>
        ///// <returns></returns>
        public static string ToDescription(this Enum item) => TELVOVIO.Util.Tipos.EnumExtensions.ToDescription(item);

        ///// <summary>
        /////  Get's the Default Value attribute of this enum object, if any.
        /////  Pega o atributo de valor padrão do objeto enum, se houver.
        ///// </summary>
        ///// <param name="enumerator"></param>
        ///// <returns>The Default Value, or null</returns>
        public static string ToDefaultValue(this Enum enumerator) => TELVOVIO.Util.Tipos.EnumExtensions.ToDefaultValue(enumerator);

        /// <summary>
        /// Converts description text into a value of T by calling
        /// StringExtensions.GetEnumValueFromDescription&lt;T&gt;, which does all the work. T is not
        /// constrained to Enum here, so any type argument compiles at this point.
        /// </summary>
        public static T GetEnumValueFromDescription<T>(this string description) => TELVOVIO.Util.Tipos.StringExtensions.GetEnumValueFromDescription<T>(description);

        /// <summary>
        /// Same pattern as GetEnumValueFromDescription, matching the text against default values
        /// instead; T is likewise unconstrained. Both helpers extend every string, so they show up
        /// on any string variable in code that imports the System namespace.
        /// </summary>
        public static T GetEnumValueFromDefaultValue<T>(this string value) => TELVOVIO.Util.Tipos.StringExtensions.GetEnumValueFromDefaultValue<T>(value);

        /// <summary>
        /// Truncates the string to a specified length and replace the truncated to a ...
        /// </summary>
        /// <param name="valor">string that will be truncated</param>
        /// <param name="tamanhoMaximo">total lenght of characters to maintain before the truncate</param>
        /// <returns>truncated string</returns>
        public static string Truncate(this string valor, int tamanhoMaximo) => TELVOVIO.Util.Tipos.StringExtensions.Truncate(valor, tamanhoMaximo);

    }
}
