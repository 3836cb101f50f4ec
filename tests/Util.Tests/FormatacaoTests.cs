/*
 * Tests the loose-value conversions of Converter, the named formats of FormatoLanlaLor,
 * DecimalsNumberFormatter used as the provider for String.Format, the digitable-line grouping of
 * BoletoBancario and a SecureString round trip. The expectations pin Brazilian-style input, with a
 * dot for thousands and a comma for decimals, against dot-decimal output.
 */
using System;
using TELVOVIO.Util;
using TELVOVIO.Util.Formatter;
using TELVOVIO.Util.Helpers;
using TELVOVIO.Util.Tipos;
using Xunit;

namespace Util.Tests
{
    public class FormatacaoTests
    {
        [Fact]
        public void Converter_ConverteValoresSoltos()
        {
            Assert.Null(Converter.ToInt32Null("  "));
            // A dot is read as a thousands separator, and 300 does not fit a byte, so it gives
            // null rather than wrapping.
            Assert.Equal(12345, Converter.ToInt32Null("12.345"));
            Assert.Null(Converter.ToByteNull("300"));
            Assert.Equal(0, Converter.NullToInt32Zero("abc"));
            Assert.Equal(9876543210L, Converter.NullToInt64Zero("9.876.543.210"));
            Assert.Equal(1234.56, Converter.StringToDouble("1.234,56"));
            Assert.Equal("1.5", Converter.ToStringISO(1.5));
            Assert.Equal("2020-12-31", Converter.ToStringISO(new DateTime(2020, 12, 31)));
            // The decimals are shifted into the integer, so 1234.5 with 2 places becomes 123450,
            // with no separator.
            Assert.Equal("123450", Converter.DoubleToString(1234.5, 2));
            Assert.Equal(new DateTime(2020, 12, 31), Converter.StringToDatetimeISO("31/12/2020"));
            Assert.Equal(String.Empty, Converter.NullOrZeroToString(" 0 "));
        }

        /// <summary>
        /// For example, 12.345 read as en-US times 100 is 1234.5, written as 1235. only_nr_left_n
        /// keeps the digits 12345678 and takes the leftmost five, and strz pads 42 to six digits.
        /// </summary>
        [Theory]
        [InlineData("{0:f:mult_100_2casas:en-US:en-US}", "12.345", "1235")]
        [InlineData("{0:f:mult_100_4casas:en-US:en-US}", "1.23456", "12346")]
        [InlineData("{0:5:only_nr_left_n}", "12-34-56-78", "12345")]
        [InlineData("{0:a:only_nr_alf}", "Av. São João, 10!", "AvSãoJoão10")]
        [InlineData("{0:a:MaiusculaMinuscula}", "JOSÉ DA SILVA", "José Da Silva")]
        [InlineData("{0:a:CPFCNPJ}", "11222333000181", "11.222.333/0001-81")]
        [InlineData("{0:a:CPFCNPJ}", "12345678909", "123.456.789-09")]
        [InlineData("{0:a:FONE}", "1133334444", "(11)3333-4444")]
        [InlineData("{0:a:CEP}", "01310100", "01.310-100")]
        [InlineData("{0:6:strz}", "42", "000042")]
        [InlineData("{0:a:RetiraZeroEsquerda}", "000120", "120")]
        public void FormatoLanlaLor_FormataCampos(string pFormato, string pValor, string pEsperado)
        {
            // String.Format asks the provider for an ICustomFormatter, so each {0:...} section
            // reaches FormatoLanlaLor.
            Assert.Equal(pEsperado, String.Format(new FormatoLanlaLor(), pFormato, pValor));
        }

        [Theory]
        [InlineData(2, 1.5, "1.50")]
        [InlineData(2, 1234.5678, "1234.57")]
        public void DecimalsNumberFormatter_FixaAsCasas(int pCasas, double pValor, string pEsperado)
        {
            Assert.Equal(pEsperado, String.Format(new DecimalsNumberFormatter(pCasas), "{0}", pValor));
        }

        // Argumentos que não são double seguem o formato pedido, e nulo sai vazio, como no String.Format comum.
        [Fact]
        public void DecimalsNumberFormatter_OutrosArgumentos()
        {
            Assert.Equal("1.50|007|", String.Format(new DecimalsNumberFormatter(2), "{0}|{1:000}|{2}", 1.5, 7, null));
        }

        [Fact]
        public void BoletoBancario_FormataALinhaDigitavel()
        {
            const string linha = "23790123016000000005325000456704899990000010000";
            // The 47 digits are grouped 5.5, 5.6, 5.6, 1 and 14. An already grouped line comes
            // back unchanged, and a short one is returned as is.
            Assert.Equal("23790.12301 60000.000053 25000.456704 8 99990000010000", BoletoBancario.FormataLinhaDigitavel(linha));
            Assert.Equal("23790.12301 60000.000053 25000.456704 8 99990000010000", BoletoBancario.FormataLinhaDigitavel("23790.12301 60000.000053 25000.456704 8 99990000010000"));
            Assert.Equal("123", BoletoBancario.FormataLinhaDigitavel("123"));
        }

        [Fact]
        public void SecurityExtensions_IdaEVolta()
        {
            Assert.Equal("S3nh@ç", "S3nh@ç".ToSecureString().ToPlainString());
        }
    }
}
