using System;
using System.Globalization;

namespace TELVOVIO.Util.Formatter
{
    /// <summary>
    /// Used as a provider in string.Format so double arguments get a fixed number of decimal
    /// places.
    /// </summary>
    public class DecimalsNumberFormatter : ICustomFormatter, IFormatProvider
    {
        private readonly NumberFormatInfo _format;

        public DecimalsNumberFormatter(int decimalPlaces)
        {
            _format = new NumberFormatInfo();
            // NumberDecimalDigits is the precision "F" formatting uses when it names none.
            _format.NumberDecimalDigits = decimalPlaces;
        }

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (arg is double)
                return ((double)arg).ToString("F", _format);

            // Other values keep their own format string, and null gives an empty string, as
            // String.Format does without this formatter.
            if (arg is IFormattable)
                return ((IFormattable)arg).ToString(format, CultureInfo.CurrentCulture);

            return arg != null ? arg.ToString() : String.Empty;
        }

        public object GetFormat(Type formatType)
        {
            if (formatType == typeof(ICustomFormatter))
                return this;

            return null;
        }
    }
}
