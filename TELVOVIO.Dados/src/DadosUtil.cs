using System;
using TELVOVIO.Util;

namespace TELVOVIO.Dados
{
    /// <summary>
    /// Colocando as strings entre aspas pode causar outros problemas, como o do seguinte exemplo:
    /// 
    /// Usando MySQL, o delimitador das strings de datas tem de ser '-', logo SELECT '2011-08-17' IREA 
    /// FUNCIONAR.
    /// Mas se nesse select tiver uma string cujo um dos valores e'usado que venha juntamente com datas
    /// na query, cairemos no erro da frase acima.
    /// </summary>
    public class DadosUtil
    {
        /// <summary>
        /// Retorna o Valor formatado.
        /// Feito para trocar o , por . em valores DoubleS e não deixar sem valor.
        /// </summary>
        /// <param name="pRegistro">Atributo(</param>
        /// <returns></returns>
        public static string TratarRegBD(object pRegistro)
        {
            return TratarRegBD(pRegistro, true);
        }

        /// <summary>
        /// Retorna o Valor formatado.
        /// Feito para trocar o , por . em valores DoubleS e não deixar sem valor.
        /// </summary>
        /// <param name="pRegistro">Dado a Ser verificado</param>
        /// <param name="pSeVazioDBNull">Determina se o valor vai ser convertido para DBNull se for vazio</param>
        /// <returns></returns>
        public static string TratarRegBD(object pRegistro, bool pSeVazioDBNull)
        {
            Type tipoBD = null;
            // A null value has no type; the overload below handles it first and returns the text
            // null.
            if (pRegistro != null)
            {
                tipoBD = pRegistro.GetType();
            }
            return TratarRegBD(pRegistro, pSeVazioDBNull, tipoBD);
        }

        /// <summary>
        /// Turns a value into SQL literal text. With pSeVazioDBNull, empty strings,
        /// DateTime.MinValue and zero numbers all become null, so a real 0 cannot be written this
        /// way.
        /// </summary>
        private static string TratarRegBD(object pRegistro, bool pSeVazioDBNull, Type pTipoBD)
        {
            if (pRegistro == null)
                return "null";
            else
            {
                // SE É STRING
                if (pTipoBD == typeof(String))
                {
                    if (pSeVazioDBNull && string.IsNullOrEmpty(pRegistro.ToString())) return "null";

                    // Single quotes are removed, not escaped: O'Neil becomes 'ONeil'.
                    pRegistro = pRegistro.ToString().Replace("'", string.Empty);

                    return AplicaAspas(pRegistro.ToString());
                }
                    
                // SE É DATA
                else if (pTipoBD == typeof(DateTime))
                {
                    DateTime date = Convert.ToDateTime(pRegistro);
                    if (pSeVazioDBNull && date == DateTime.MinValue) return "null";

                    // For example, 17 Aug 2011 14:05:00 becomes '2011-08-17T14:05:00'.
                    return AplicaAspas(date.ToString("yyyy-MM-ddTHH:mm:ss"));
                }
                    
                // SE É DOUBLE
                else if (pTipoBD == typeof(double) || pTipoBD == typeof(decimal))
                {
                    if (pSeVazioDBNull && Convert.ToDouble(pRegistro) == 0D) return "null";

                    // A decimal goes through double first. The current culture may print a ','
                    // decimal separator, so 1,5 becomes 1.5.
                    return Convert.ToDouble(pRegistro).ToString().Replace(',', '.');
                }
                else
                {
                    if (pSeVazioDBNull && string.IsNullOrEmpty(pRegistro.ToString())) return "null";

                    return pRegistro.ToString();
                }
            }
        }

        private static string AplicaAspas(string pPalavra)
        {
            return "'" + pPalavra + "'";
        }
    }
}
