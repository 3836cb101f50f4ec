/*
 * A custom formatter for composite formatting. Its item format holds up to four colon-separated
 * parts: a type code, a named spec, a culture for reading the value and a culture for writing it.
 * GetFormat hands out this instance for ICustomFormatter, so each item reaches Format. Format
 * converts the argument with RetornaTipo, then applies a named spec or falls back to IFormattable.
 */
using System;
namespace TELVOVIO.Util
{

	public class FormatoLanlaLor : IFormatProvider, ICustomFormatter
	{
		public object GetFormat(Type service) 
		{ 
			if (service == typeof(ICustomFormatter)) 
				return this; 

			return null; 
		} 

		public object RetornaTipo(string pTipo, object pValor, System.Globalization.CultureInfo pCultura) {

			// d converts to DateTime, f to double and i to Int32; a, or any other text, keeps the
			// value as it is. pCultura is null when there is no culture part.
			if (pTipo == "d") {
				return Convert.ToDateTime(pValor, pCultura);
			}
			else if (pTipo == "a") {
				return pValor;
			}
			else if (pTipo == "f") {
				return Convert.ToDouble(pValor, pCultura);
			}
			else if (pTipo == "i") {
				return Convert.ToInt32(pValor, pCultura);
			}
				
			return pValor;
		}

		public String Format(string format, object arg, IFormatProvider provider) 
		{
			if (arg == null) {				
				return string.Empty;
			}

			System.Globalization.CultureInfo cultura = null;
			// "f:N2:pt-BR:pt-BR" splits into four parts. A format with no colon is a single part
			// that serves as both type code and spec, so "CPF" also reaches RetornaTipo, which
			// leaves the value unchanged.
			var formatoArray = (format ?? String.Empty).Split(':');
			if (formatoArray.Length > 2) {
				cultura = new System.Globalization.CultureInfo(formatoArray[2]);
			}
			if (formatoArray.Length > 3) {
				// Without a fourth part, provider stays the caller's, normally this formatter. Its
				// GetFormat returns null for number formats, so IFormattable output uses the
				// current culture.
				provider = new System.Globalization.CultureInfo(formatoArray[3]);
			}

			var arg_conv = RetornaTipo(formatoArray[0], arg, cultura);

			// Separate custom spec from fallback spec.
			if (formatoArray.Length > 1) {
				format = formatoArray[1];
			}
			
			if (format == null) {
				return String.Format("{0}", arg);
			}
			else if (format.Equals("mult_100_2casas")) {
			    return Convert.ToString(Convert.ToInt64(TELVOVIO.Util.Matemati.L_Round(Convert.ToDouble(arg_conv) * 100, 0)), provider);
			}
			else if ((format.Contains("mult_100_")) && (format.Contains("casas"))) {
			    // The exponent comes from the text after the first nine characters:
			    // "mult_100_3casas" scales the value by 1000 before rounding to 0 places.
			    var casas = Convert.ToInt32(Caracter.OnlyNr(format.Remove(0, 9)));
                return Convert.ToString(TELVOVIO.Util.Matemati.L_Round(Convert.ToDouble(arg_conv) * Math.Pow(10, casas), 0), provider);
			}
			else if (format.Equals("mult_100")) {
			    return Convert.ToString(Convert.ToDouble(arg_conv) * 100, provider);
			}
			else if (format.Equals("div_100")) {
				return Convert.ToString(Convert.ToDouble(arg_conv) / 100, provider);
			}
			else if (format.Equals("only_nr")) {
				return Caracter.OnlyNr(Convert.ToString(arg_conv));
			}
			else if (format.Equals("only_nr_left_n")) {
				string str = Caracter.OnlyNr(Convert.ToString(arg_conv));
				// Here the first part carries a count, not a type code: "8:only_nr_left_n" keeps
				// at most 8 characters.
				Int16 nr = Convert.ToInt16(formatoArray[0].ToString().Trim());
				if (str.Length > nr) {
					return str.Substring(0, nr);
				} else {
					return str;
				}
			}
			else if (format.Equals("only_nr_alf")) {
				return Caracter.OnlyNrAlf(Convert.ToString(arg_conv));
			}
			else if (format.Equals("Maiuscula")) {
				return Convert.ToString(arg_conv).ToUpper();
			}
			else if (format.Equals("Minuscula")) {
				return Convert.ToString(arg_conv).ToLower();
			}
			else if (format.Equals("MaiusculaMinuscula")) {
				return Caracter.Upper_Lower(Convert.ToString(arg_conv));
			}
			else if (format.Equals("CPF")) {
				return CpfCNPJ.FormataCpfCNPJ(Convert.ToString(arg_conv), CpfCNPJ.TipoCPFCNPJ.CPF);
			}
			else if (format.Equals("CNPJ")) {
				return CpfCNPJ.FormataCpfCNPJ(Convert.ToString(arg_conv), CpfCNPJ.TipoCPFCNPJ.CNPJ);
			}
			else if (format.Equals("CPFCNPJ")) {
                if (Caracter.OnlyNr(Convert.ToString(arg_conv)).Length > 11) {
				    return CpfCNPJ.FormataCpfCNPJ(Convert.ToString(arg_conv), CpfCNPJ.TipoCPFCNPJ.CNPJ);
				}
                else {
                    return CpfCNPJ.FormataCpfCNPJ(Convert.ToString(arg_conv), CpfCNPJ.TipoCPFCNPJ.CPF);
				}
			}
			else if (format.Equals("FONE")) {
			    // Works on the raw argument: 1112345678 becomes (11)1234-5678, and 12345678
			    // becomes 1234-5678.
			    var _fone = Caracter.OnlyNr(arg.ToString());
                if (_fone.Length > 8) {
                    return _fone.PadLeft(10, '0').Insert(0, "(").Insert(3, ")").Insert(8, "-");
                }
                else {
                    return _fone.PadLeft(8, '0').Insert(4, "-");
                }
			}
			else if (format.Equals("CEP")) {
			    // Pads on the right with zeros: 12345 becomes 12.345-000.
			    return arg.ToString().Trim().PadRight(8, '0').Insert(2, ".").Insert(6, "-");
			}
			else if (format.Equals("only_int")) {
				string arrnumerico;
				int posvirgula;
				arrnumerico = arg.ToString().Trim();
				posvirgula = arrnumerico.IndexOf(',');
				// A comma at position 0 is not treated as a separator.
				if (posvirgula > 0) {
					return arrnumerico.Substring(0, posvirgula);
				} else {
				    return arrnumerico;
				}
			}
			else if (format.Equals("only_left_n")) {
				Int16 nr = Convert.ToInt16(formatoArray[0].ToString().Trim());
				return arg.ToString().Substring(0, nr);
			}
			else if (format.Equals("only_right_n")) {
				Int16 nr = Convert.ToInt16(formatoArray[0].ToString().Trim());
				return arg.ToString().Substring(arg.ToString().Length -nr);
			}
			else if (format.Equals("RetiraZeroEsquerda")) {
			    var nr = arg.ToString();
                while ((nr.Length > 0) && (nr.StartsWith("0"))) {
                    nr = nr.Substring(1, nr.Length - 1);
                }
                return nr;
                
			}
			else if (format.Equals("strz")) {
				Int16 nr = Convert.ToInt16(formatoArray[0].ToString().Trim());
			    return Caracter.StrZ(arg.ToString(), nr);
			}

			// Specs with no branch above, such as N2, go to the converted value's own ToString.
			if (arg_conv is IFormattable) {
				return ((IFormattable)arg_conv).ToString(format, provider);
			}

			if (arg_conv != null) {
                return arg_conv.ToString();
            }

            return null;
        } 

	}
}
