/*
 * Tests the CPF/CNPJ helpers of CpfCNPJ: check-digit validation on punctuated strings and on
 * longs, zero-padded formatting, and splitting a number into body, branch and check digits. Each
 * case calls a static method directly, so no state is shared between the cases.
 */
using TELVOVIO.Util;
using Xunit;

namespace Util.Tests
{
    // Números válidos calculados pela regra pública do módulo 11.
    public class CpfCnpjTests
    {
        /// <summary>
        /// The expected digits follow the mod-11 rule. For 123.456.789, weights 10 down to 2 give
        /// 210, remainder 1, so the first digit is 0. Weights 11 down to 2 over those ten digits
        /// then give 255, remainder 2, so the second digit is 11 − 2 = 9.
        /// </summary>
        [Theory]
        [InlineData(CpfCNPJ.TipoCPFCNPJ.CPF, "123.456.789-09", true)]
        [InlineData(CpfCNPJ.TipoCPFCNPJ.CPF, "012.345.678-90", true)]
        [InlineData(CpfCNPJ.TipoCPFCNPJ.CPF, "529.982.247-25", true)]
        [InlineData(CpfCNPJ.TipoCPFCNPJ.CPF, "529.982.247-52", false)]
        [InlineData(CpfCNPJ.TipoCPFCNPJ.CPF, "123.456.789-19", false)]
        [InlineData(CpfCNPJ.TipoCPFCNPJ.CPF, "222.222.222-22", false)]
        [InlineData(CpfCNPJ.TipoCPFCNPJ.CPF, "123456789091", false)]
        [InlineData(CpfCNPJ.TipoCPFCNPJ.CNPJ, "11.222.333/0001-81", true)]
        [InlineData(CpfCNPJ.TipoCPFCNPJ.CNPJ, "12.345.678/0001-95", true)]
        [InlineData(CpfCNPJ.TipoCPFCNPJ.CNPJ, "00.476.958/0001-53", true)]
        [InlineData(CpfCNPJ.TipoCPFCNPJ.CNPJ, "11.222.333/0001-82", false)]
        [InlineData(CpfCNPJ.TipoCPFCNPJ.CNPJ, "12.345.678/0001-59", false)]
        public void ValidaCpfCNPJ_ConfereOsDigitos(CpfCNPJ.TipoCPFCNPJ pTipo, string pNumero, bool pValido)
        {
            Assert.Equal(pValido, CpfCNPJ.ValidaCpfCNPJ(pTipo, pNumero));
        }

        // Campo de formulário vazio ou sem dígitos: não é um CPF/CNPJ válido, e não uma exceção.
        [Theory]
        [InlineData(CpfCNPJ.TipoCPFCNPJ.CPF, "")]
        [InlineData(CpfCNPJ.TipoCPFCNPJ.CPF, "   ")]
        [InlineData(CpfCNPJ.TipoCPFCNPJ.CNPJ, "não informado")]
        public void ValidaCpfCNPJ_SemDigitosEhInvalido(CpfCNPJ.TipoCPFCNPJ pTipo, string pNumero)
        {
            Assert.False(CpfCNPJ.ValidaCpfCNPJ(pTipo, pNumero));
        }

        [Fact]
        public void ValidaCpfCNPJ_NumeroRepetidoPassaQuandoNaoPedido()
        {
            // The same repeated digits, passed as a long with the third argument false, must now
            // be accepted.
            Assert.True(CpfCNPJ.ValidaCpfCNPJ(CpfCNPJ.TipoCPFCNPJ.CPF, 22222222222L, false));
        }

        [Theory]
        [InlineData(12345678909L, CpfCNPJ.TipoCPFCNPJ.CPF, "123.456.789-09")]
        [InlineData(1234567890L, CpfCNPJ.TipoCPFCNPJ.CPF, "012.345.678-90")]
        [InlineData(476958000153L, CpfCNPJ.TipoCPFCNPJ.CNPJ, "00.476.958/0001-53")]
        public void FormataCpfCNPJ_CompletaEPontua(long pNumero, CpfCNPJ.TipoCPFCNPJ pTipo, string pEsperado)
        {
            Assert.Equal(pEsperado, CpfCNPJ.FormataCpfCNPJ(pNumero, pTipo));
        }

        [Fact]
        public void RetornaCpfCnpjCorpoFilialDigito_SeparaAsPartes()
        {
            // Lower-case "j" is expected to give the split with a four-digit branch, while "F"
            // gives a nine-digit body and an empty branch.
            CpfCNPJ.RetornaCpfCnpjCorpoFilialDigito(CpfCNPJ.Parse("j"), "11.222.333/0001-81", out string corpo, out string filial, out string digito);
            Assert.Equal(("11222333", "0001", "81"), (corpo, filial, digito));

            CpfCNPJ.RetornaCpfCnpjCorpoFilialDigito(CpfCNPJ.Parse("F"), "12345678909", out corpo, out filial, out digito);
            Assert.Equal(("123456789", "", "09"), (corpo, filial, digito));
        }
    }
}
