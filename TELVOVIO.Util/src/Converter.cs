/*
 * Null-tolerant conversions from loosely typed values to numbers and strings, plus formatting
 * helpers. Each numeric reader first passes the value through EmptyToNull, so null, empty and
 * whitespace-only input all take one path. The ToXNull methods return null for that input or for a
 * failed parse, and the NullToXZero methods return 0. The integer readers parse the text that
 * Caracter.OnlyNr returns, not the raw string.
 */
using System;
using System.Globalization;
namespace TELVOVIO.Util
{

	public class Converter
	{
		public static int? ToInt32Null(object pValor) {
			var s = EmptyToNull(pValor);
			if (s == null)
			{
                return null;
			}

            // A value outside the Int32 range fails TryParse and yields null rather than throwing.
            if (!Int32.TryParse(TELVOVIO.Util.Caracter.OnlyNr(s), out int result))
			{
                return null;
			}

            return result;
        }

		/// <summary>
		/// Never actually returns null: empty or unparseable input gives 0. It parses the raw
		/// string in the current culture without OnlyNr, so "1,5" reads as 1.5 under pt-BR.
		/// </summary>
		public static double? NullToDouble(object pValor) {
			var s = EmptyToNull(pValor);
			if (s == null)
			{
                return 0;
			}

            if (!Double.TryParse(s, out double result))
			{
                return 0;
			}

            return result;
        }

        public static int? NullToInt32Zero(object pValor) {
            var s = EmptyToNull(pValor);
            if (s == null)
            {
                return 0;
            }

            if (!Int32.TryParse(TELVOVIO.Util.Caracter.OnlyNr(s), out int result))
            {
                return 0;
            }

            return result;
        }

        public static long? NullToInt64Zero(object pValor) {
            var s = EmptyToNull(pValor);
            if (s == null)
            {
                return 0;
            }

            if (!Int64.TryParse(TELVOVIO.Util.Caracter.OnlyNr(s), out Int64 result))
            {
                return 0;
            }

            return result;
        }

		public static Int16? ToInt16Null(object pValor) {
			var s = EmptyToNull(pValor);
			if (s == null)
			{
                return null;
			}

            // Int16 holds -32768 to 32767, so "40000" fails and yields null.
            if (!Int16.TryParse(TELVOVIO.Util.Caracter.OnlyNr(s), out Int16 result))
			{
                return null;
			}

            return result;
        }

		public static Int16? NullToInt16Zero(object pValor) {
			var s = EmptyToNull(pValor);

			if (s == null)
			{
                return 0;
			}

            if (!Int16.TryParse(TELVOVIO.Util.Caracter.OnlyNr(s), out Int16 result))
			{
                return 0;
			}

            return result;
        }

		public static byte? ToByteNull(object pValor) {
			var s = EmptyToNull(pValor);
			if (s == null)
			{
                return null;
			}

            if (!Byte.TryParse(TELVOVIO.Util.Caracter.OnlyNr(s), out byte result))
			{
                return null;
			}

            return result;
        }

		public static byte? NullToByteZero(object pValor) {
            var s = EmptyToNull(pValor);
            if (s == null)
            {
                return 0;
            }

            if (!Byte.TryParse(TELVOVIO.Util.Caracter.OnlyNr(s), out byte result))
            {
                return 0;
            }

            return result;
        }

		/// <summary>
		/// Whitespace-only input counts as empty, but any other text comes back untrimmed: " ab "
		/// stays " ab ".
		/// </summary>
		public static string EmptyToNull(object pValor) {
			if (pValor == null || String.IsNullOrEmpty(pValor.ToString().Trim()))
			{
                return null;
			}

            return pValor.ToString();
        }

		public static string EmptyToNullTrim(object pValor) {
			var s = EmptyToNull(pValor);
			if (s == null)
			{
                return null;
			}

            return s.Trim();
        }

		public static string NullToString(object pValor) {
			if (pValor == null || String.IsNullOrEmpty(pValor.ToString().Trim()))
			{
                return String.Empty;
			}

            return pValor.ToString();
        }

		public static string NullToStringUpper(object pValor) {
			if (pValor == null || String.IsNullOrEmpty(pValor.ToString().Trim()))
			{
                return String.Empty;
			}

            return Convert.ToString(pValor).ToUpper();
        }

		/// <summary>
		/// Only a trimmed "0" counts as zero; "00" is returned as it is.
		/// </summary>
		public static string NullOrZeroToString(object pValor) {
			if (pValor == null || String.IsNullOrEmpty(pValor.ToString().Trim()) || pValor.ToString().Trim() == "0")
			{
                return String.Empty;
			}

            return pValor.ToString();
        }

		/// <summary>
		/// The en-US culture fixes a dot as the decimal separator whatever the current culture, so
		/// 1234.5 gives "1234.5".
		/// </summary>
		public static String ToStringISO(double pValor) {
			return pValor.ToString("G", new System.Globalization.CultureInfo("en-US"));
		}

		public static String ToStringISO(DateTime pValor) {
			return pValor.ToString("yyyy-MM-dd", new System.Globalization.CultureInfo("en-US"));
		}

		/// <summary>
		/// No culture is passed, so the current culture applies: 1234.5 gives "1.234,50" under
		/// pt-BR. A null value gives an empty string.
		/// </summary>
		public static string FormataMonetario(double? pValor) {
			return String.Format("{0:#,##0.00}", pValor);
		}

		/// <summary>
		/// Reads Brazilian-style text. Dots are dropped as thousands separators and the comma
		/// becomes the decimal point for an en-US parse, so "1.234,56" gives 1234.56. Text that
		/// does not parse throws.
		/// </summary>
		public static double StringToDouble(string pValor) {
			return Convert.ToDouble(pValor.Replace(".", String.Empty).Replace(",", "."), new System.Globalization.CultureInfo("en-US"));
		}

		public static String DoubleToString(double pValor, int pQtdCasas, bool pSubstituirPonto = true, bool pSubstituirVirgula = true) {
			string s;
            // The pattern is built from the decimal count: pQtdCasas 2 gives "#,##0.00".
            s = String.Format("{0:#,##0." + String.Empty.PadLeft(pQtdCasas, '0') + "}", pValor);
            // With both flags set, every separator is removed, leaving an implied-decimal digit
            // string: 1234.5 with 2 places formats as "1,234.50" under en-US and becomes "123450".
            if (pSubstituirPonto) {
                s = s.Replace(".", String.Empty);
            }

            if (pSubstituirVirgula) {
                s = s.Replace(",", String.Empty);
            }

            return s;
        }

        public static String DoubleToStringPtBr(double pValor, int pQtdCasas) {
            // No culture is passed, so the separators follow the current culture.
            return String.Format("{0:#,##0." + String.Empty.PadLeft(pQtdCasas, '0') + "}", pValor);
        }

		/// <summary>
		/// Parses day-first under pt-BR. On failure the result stays default(DateTime), which is
		/// DateTime.MinValue.
		/// </summary>
		public static DateTime StringToDatetimeISO(string pData) {
            var result = default(DateTime);
            System.DateTime.TryParse(pData, new System.Globalization.CultureInfo("pt-BR"), DateTimeStyles.None, out result);
            return result;
        }
    }
}
