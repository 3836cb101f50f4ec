using TELVOVIO.Modulos.BLL;
using TELVOVIO.Modulos.DML;
using Xunit;

namespace Modulos.Tests
{
    /// <summary>
    /// Dígitos esperados calculados à mão pelas regras publicadas de cada banco (pesos e restos
    /// anotados em cada linha), não pela saída do código.
    /// </summary>
    public class ValidaDadosBancariosTests
    {
        private const string DvContaInvalido = "Dígito da conta corrente inválido.";
        private const string DvAgenciaInvalido = "Dígito da agência inválido.";
        private const string ContaInvalida = "Conta Corrente inválida.";
        private const string AgenciaInvalida = "Agência inválida.";
        private const string ConfigInvalida = "Configurações bancárias inválidas.";

        private readonly BoValidaDadosBancarios bo = new BoValidaDadosBancarios();

        /// <summary>Banco do Brasil com limites de tamanho: agência 4, conta 1 a 10, dígitos 1.</summary>
        private static Banco BancoComLimites()
        {
            return new Banco
            {
                Numero = "001", ValidaDvCalcNum = true,
                TamanhoMinAgen = 4, TamanhoMaxAgen = 4, TamanhoMinDvAgen = 1, TamanhoMaxDvAgen = 1,
                TamanhoMinConta = 1, TamanhoMaxConta = 10, TamanhoMinDvConta = 1, TamanhoMaxDvConta = 1
            };
        }

        [Theory]
        // 001: pesos 9..2 sobre 8 dígitos, DV = 11 - resto, 10 vira X, 11 vira 0 (exemplo publicado 00210169-6: soma 60, resto 5)
        [InlineData("001", "", "00210169", "6")]
        [InlineData("001", "", "00000023", "X")] // 2x3 + 3x2 = 12, resto 1
        [InlineData("001", "", "00000014", "0")] // 1x3 + 4x2 = 11, resto 0
        // 033: agência + "00" + conta, pesos 9731 00 97131973, soma das unidades, DV completa a dezena
        [InlineData("033", "1234", "12345678", "4")] // soma 66
        [InlineData("033", "1234", "12345007", "0")] // soma 50
        // 041: pesos 3,2,4,7,6,5,4,3,2; resto 0 dá 0, resto 1 dá 6, senão 11 - resto
        [InlineData("041", "", "358507671", "8")] // soma 168, resto 3
        [InlineData("041", "", "358500007", "6")] // soma 100, resto 1
        [InlineData("041", "", "358500001", "0")] // soma 88, resto 0
        // 104: agência + operação + conta, pesos 8..2 9..2, (soma x 10) mod 11, 10 vira 0
        [InlineData("104", "1234", "00112345678", "2")] // soma 218, 2180 mod 11 = 2
        [InlineData("104", "1234", "00112345013", "0")] // soma 166, 1660 mod 11 = 10
        // 237: pesos 2,7,6,5,4,3,2; resto 0 dá 0, resto 1 dá P, senão 11 - resto
        [InlineData("237", "", "1234567", "4")] // soma 106, resto 7
        [InlineData("237", "", "1200009", "P")] // soma 34, resto 1
        [InlineData("237", "", "1200003", "0")] // soma 22, resto 0
        // 341: agência + conta, pesos 2,1 alternados, produtos > 9 somam seus algarismos, DV completa a dezena
        [InlineData("341", "2545", "02366", "1")] // exemplo publicado: soma 39
        [InlineData("341", "2545", "02003", "0")] // soma 30
        // 356: agência + conta, pesos 8,1,4,7,2,2,5,9,3,9,5; resto 0 dá 1, resto 1 dá 0, senão 11 - resto
        [InlineData("356", "1234", "1234567", "9")] // soma 211, resto 2
        [InlineData("356", "1234", "1234005", "1")] // soma 132, resto 0
        [InlineData("356", "1234", "1234003", "0")] // soma 122, resto 1
        // 399: agência + conta, pesos 8,9,2..9, DV = resto, 10 vira 0
        [InlineData("399", "1234", "123001", "8")] // soma 85, resto 8
        [InlineData("399", "1234", "123000", "0")] // soma 76, resto 10
        // 745: pesos 11..2 sobre 10 dígitos; resto 0 ou 1 dá 0, senão 11 - resto
        [InlineData("745", "", "1234567890", "9")] // soma 255, resto 2
        [InlineData("745", "", "1234567007", "0")] // soma 210, resto 1
        // banco sem regra: aceito, sem dígito calculado
        [InlineData("999", "1234", "123", "")]
        public void ContaCorrente_ValidaDvPelaRegraDoBanco(string numero, string agencia, string conta, string dv)
        {
            var banco = new Banco { Numero = numero, ValidaDvCalcNum = true };
            string calculado, mensagem;

            bo.ValidaDVContaCorrente(banco, agencia, conta, dv, out calculado, out mensagem);
            Assert.Equal(("", dv), (mensagem, calculado));

            if (numero == "999")
                return;
            bo.ValidaDVContaCorrente(banco, agencia, conta, dv == "1" ? "2" : "1", out calculado, out mensagem);
            Assert.Equal((DvContaInvalido, dv), (mensagem, calculado));
        }

        [Theory]
        // 001 e 237: pesos 5,4,3,2, DV = 11 - resto, 11 vira 0, 10 vira X (001) ou P (237)
        [InlineData("001", "1234", "3")] // soma 30, resto 8
        [InlineData("001", "0006", "X")] // soma 12, resto 1
        [InlineData("001", "0000", "0")] // soma 0, resto 0
        [InlineData("237", "1234", "3")]
        [InlineData("237", "0006", "P")]
        // 041 (NC): 1º dígito por pesos 1,2,1,2 (produtos > 9 menos 9) completando a dezena; 2º por pesos 6..2
        // sobre agência + 1º dígito, 11 - resto; resto 1 soma um ao 1º dígito (9 vira 0) e refaz
        [InlineData("041", "0001", "83")] // 1º: soma 2 -> 8; 2º: 19, resto 8 -> 3
        [InlineData("041", "0016", "78")] // 1º: 6; 2º: 34, resto 1 -> 1º vira 7; 36, resto 3 -> 8
        [InlineData("041", "0265", "06")] // 1º: 9; 2º: 67, resto 1 -> 1º vira 0; 49, resto 5 -> 6
        // banco sem regra de agência
        [InlineData("104", "1234", "")]
        public void Agencia_ValidaDvPelaRegraDoBanco(string numero, string agencia, string dv)
        {
            var banco = new Banco { Numero = numero, ValidaDvCalcNum = true };
            string calculado, mensagem;

            bo.ValidaDVAgencia(banco, agencia, dv, out calculado, out mensagem);
            Assert.Equal(("", dv), (mensagem, calculado));

            if (dv == "")
                return;
            bo.ValidaDVAgencia(banco, agencia, "1", out calculado, out mensagem);
            Assert.Equal((DvAgenciaInvalido, dv), (mensagem, calculado));
        }

        [Theory]
        [InlineData("1234", "12345678901", "6", ContaInvalida)] // conta maior que o máximo
        [InlineData("1234", "   ", "6", ContaInvalida)] // conta em branco
        [InlineData("1234", null, "6", ContaInvalida)]
        [InlineData("1234", "00210169", "", DvContaInvalido)] // dígito menor que o mínimo
        [InlineData("1234", "00210169", "66", DvContaInvalido)] // dígito maior que o máximo
        [InlineData("1234", "0021016", "6", ConfigInvalida)] // dentro dos limites, curta para a regra
        public void ContaCorrente_ValidaTamanhos(string agencia, string conta, string dv, string esperada)
        {
            string calculado, mensagem;
            bo.ValidaDVContaCorrente(BancoComLimites(), agencia, conta, dv, out calculado, out mensagem);
            Assert.Equal(esperada, mensagem);
        }

        [Theory]
        [InlineData("123", "3", AgenciaInvalida)]
        [InlineData("12345", "3", AgenciaInvalida)]
        [InlineData("    ", "3", AgenciaInvalida)]
        [InlineData(null, "3", AgenciaInvalida)]
        [InlineData("1234", "", DvAgenciaInvalido)]
        [InlineData("1234", "33", DvAgenciaInvalido)]
        public void Agencia_ValidaTamanhos(string agencia, string dv, string esperada)
        {
            string calculado, mensagem;
            bo.ValidaDVAgencia(BancoComLimites(), agencia, dv, out calculado, out mensagem);
            Assert.Equal(esperada, mensagem);
        }

        [Fact]
        public void DvErrado_AceitoQuandoBancoAssumeCalculadoOuNaoCalcula()
        {
            string calculado, mensagem;
            var banco = new Banco { Numero = "001", ValidaDvCalcNum = true, AssumirDvCalcConta = true, AssumirDvCalcAgen = true };
            bo.ValidaDVContaCorrente(banco, "", "00210169", "1", out calculado, out mensagem);
            Assert.Equal(("", "6"), (mensagem, calculado));
            bo.ValidaDVAgencia(banco, "1234", "1", out calculado, out mensagem);
            Assert.Equal(("", "3"), (mensagem, calculado));

            banco = new Banco { Numero = "001" };
            bo.ValidaDVContaCorrente(banco, "", "00210169", "1", out calculado, out mensagem);
            Assert.Equal(("", ""), (mensagem, calculado));
            bo.ValidaDVAgencia(banco, "1234", "1", out calculado, out mensagem);
            Assert.Equal(("", ""), (mensagem, calculado));
        }

        [Theory]
        [InlineData("00210169", "6", "")] // dígito informado errado: só devolve o esperado
        [InlineData("0021016", "", ConfigInvalida)]
        [InlineData("12345678901", "", ContaInvalida)]
        public void ValidarDVCCTextChanged_DevolveDvEsperado(string conta, string esperado, string mensagemEsperada)
        {
            string calculado, mensagem;
            bo.ValidarDVCCTextChanged(BancoComLimites(), "1234", conta, "1", out calculado, out mensagem);
            Assert.Equal((mensagemEsperada, esperado), (mensagem, calculado));
        }

        [Theory]
        [InlineData("1234", "3", "")]
        [InlineData("123", "", AgenciaInvalida)]
        public void ValidarDVAGTextChanged_DevolveDvEsperado(string agencia, string esperado, string mensagemEsperada)
        {
            string calculado, mensagem;
            bo.ValidarDVAGTextChanged(BancoComLimites(), agencia, "1", out calculado, out mensagem);
            Assert.Equal((mensagemEsperada, esperado), (mensagem, calculado));
        }
    }
}
