using static TELVOVIO.Util.Caracter;

namespace TELVOVIO.Util.Helpers
{
    /// <summary>
    /// Formats the 47-digit payment line of a Brazilian bank slip into its printed grouped layout.
    /// </summary>
    public class BoletoBancario
    {
        /// <summary>
        /// Formata a linha digitável de uma boleta de cobrança com 47 dígitos.
        /// </summary>
        /// <param name="pLinhaDigitavel">Linha digitavel da boleta</param>
        /// <returns>Linha digitavel formatada da boleta</returns>
        public static string FormataLinhaDigitavel(string pLinhaDigitavel)
        {
            string result = pLinhaDigitavel;
            if (!string.IsNullOrWhiteSpace(result))
            {
                // Punctuation is stripped before the length check, so an already formatted line is
                // regrouped the same way.
                string linha = OnlyNr(result);
                // Any other digit count returns the input untouched, not the digits-only form.
                if (linha.Length == 47)
                {
                    // Groups are 5.5 6-char 5.6 5.6 1 14, giving 47 digits plus 7 separators, 54
                    // characters.
                    result = linha.Substring(0, 5) + "." + linha.Substring(5, 5) +
                        " " + linha.Substring(10, 5) + "." + linha.Substring(15, 6) +
                        " " + linha.Substring(21, 5) + "." + linha.Substring(26, 6) +
                        " " + linha.Substring(32, 1) + " " + linha.Substring(33, 14);
                }
            }
            return result;
        }
    }
}
