using System;
using System.ComponentModel;
using System.Reflection;
using System.Security;
using static TELVOVIO.Util.Caracter;
using JDUtil = TELVOVIO.Util.App_GlobalResources.GlobalUtil;

namespace TELVOVIO.Util.Tipos
{
    /// <summary>
    /// Extensões para os tipos String
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Retorna somente a parte numerica de uma string.
        /// Se não houver retorna 0
        /// </summary>
        /// <param name="str">String de entrada</param>
        /// <returns></returns>
        public static string OnlyNumber(this string str)
        {
            // Null, empty and whitespace-only input all yield "0" without calling OnlyNr, so
            // callers always get a non-empty string back.
            if (!string.IsNullOrWhiteSpace(str))
                return OnlyNr(str);

            return "0";
        }

        /// <summary>
        /// Trunca a string de acordo com o tamanho máximo passado como parametro
        /// </summary>
        /// <param name="valor">Valor a ser truncado</param>
        /// <param name="tamanhoMaximo">Tamanho máximo</param>
        /// <returns>String truncada quando tamanho maior do que o suportado</returns>
        public static string Truncate(this string valor, int tamanhoMaximo)
        {
            // Throws NullReferenceException on a null valor, and Substring throws if tamanhoMaximo
            // is negative; a length equal to the limit is returned unchanged.
            if (valor.Length > tamanhoMaximo)
                return valor.Substring(0, tamanhoMaximo);

            return valor;
        }

        /// <summary>
        /// Retorna uma instancia de um tipo (enum) a partir de um texto contido no atributo <c>Description</c> do membro
        /// </summary>
        /// <typeparam name="T">Tipo do retorno, em geral é um enum</typeparam>
        /// <param name="description">Texto a ser encontrado</param>
        /// <returns><typeparamref name="T"/></returns>
        /// <exception cref="System.Exception"></exception>
        public static T GetEnumValueFromDescription<T>(this string description)
        {
            // GetFields returns only public fields, which for an enum are its members, and the
            // compare below is exact and case-sensitive.
            var fields = typeof(T).GetFields();
            foreach (var field in fields)
            {
                var attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
                // Only the first Description attribute is checked; when several members share a
                // text, the first field returned wins.
                if (attributes != null && attributes.Length > 0 && attributes[0].Description == description)
                {
                    // Parsing by field name keeps the member's declared value, so T must be an
                    // enum or Enum.Parse throws.
                    return (T)Enum.Parse(typeof(T), field.Name);
                }
            }
            // Reached when no member matches, including when description is null and no member
            // carries a null Description.
            throw new Exception(JDUtil.ERRO_EXTENSOES_ITEM_NAO_ENCONTRADO);
        }

        /// <summary>
        /// Retorna uma instância do tipo (enum) a partir de uma string contido no item <c>DefaultValue</c> do mapeamento
        /// </summary>
        /// <typeparam name="T">Tipo de retorno</typeparam>
        /// <param name="value">Valor da string a ser encontrado como item default no enum (ou outro tipo)</param>
        /// <returns><typeparamref name="T"/></returns>
        public static T GetEnumValueFromDefaultValue<T>(this string value)
        {
            var fields = typeof(T).GetFields();

            foreach (var field in fields)
            {
                var attributes = (DefaultValueAttribute[])field.GetCustomAttributes(typeof(DefaultValueAttribute), false);
                // Value is converted with ToString before comparing, so a DefaultValue of 1
                // matches "1"; a member with a null DefaultValue throws NullReferenceException
                // here.
                if (attributes != null && attributes.Length > 0 && attributes[0].Value.ToString() == value)
                {
                    return (T)Enum.Parse(typeof(T), field.Name);
                }
            }
            throw new Exception(JDUtil.ERRO_EXTENSOES_DEFAULT_NAO_ENCONTRADO);
        }

        /// <summary>
        /// Converte uma string para tipo SecureString de forma segura
        /// </summary>
        /// <param name="value">Valor a ser convertido</param>
        public static SecureString ToSecureString(this string value)
        {
            // The caller owns the returned SecureString and should dispose it; the plain source
            // string still remains in memory.
            SecureString ss = new SecureString();
            foreach (char c in value)
                ss.AppendChar(c);

            // Read-only, so later AppendChar calls on the result throw instead of changing the
            // secret.
            ss.MakeReadOnly();
            return ss;
        }

        /// <summary>
        /// Tenta converter strings Base64 válidas em array de bytes
        /// </summary>
        /// <param name="s">Valor a ser convertido em array de bytes</param>
        /// <param name="decodedData">Array de bytes proveniente do decode</param>
        /// <returns>Retorno de sucesso ou não do decode</returns>
        public static bool TryParseBase64String(this string s, out byte[] decodedData)
        {
            try
            {
                // Only FormatException is caught; a null s throws ArgumentNullException to the
                // caller.
                decodedData = Convert.FromBase64String(s);
                return true;
            }
            catch (FormatException)
            {
                decodedData = null;
                return false;
            }
        }
    }

}
