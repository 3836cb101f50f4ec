/*
 * Tests the address and phone FluentValidation validators against small local implementations of
 * their model interfaces. Each theory row builds a validator, adds the optional rules, validates
 * one object and passes the result to AssertFalha. In AssertFalha, a null field name means the
 * object must pass. Otherwise exactly one failure is expected, with that property name and
 * message.
 */
using System.Linq;
using FluentValidation.Results;
using TELVOVIO.ZALRADORPadrao.Interfaces;
using TELVOVIO.ZALRADORPadrao.Tipos;
using TELVOVIO.ZALRADORPadrao.Validators;
using Xunit;

namespace Padrao.Tests
{
    public class ValidadoresTests
    {
        /// <summary>
        /// Plain property bags that let the validators run without the application's own models;
        /// only the fields a row sets carry values.
        /// </summary>
        private class Endereco : IEnderecoModel
        {
            public TipoEndereco TipoEndereco { get; set; }
            public string CEP { get; set; }
            public string Logradouro { get; set; }
            public string Numero { get; set; }
            public string Complemento { get; set; }
            public string Bairro { get; set; }
            public string Cidade { get; set; }
            public string UF { get; set; }
            public string Latitude { get; set; }
            public string Longitude { get; set; }
        }

        private class Telefone : ITelefoneModel
        {
            public TipoTelefone TipoTelefone { get; set; }
            public string DDD { get; set; }
            public string NumeroTelefone { get; set; }
            public TipoOperadora Operadora { get; set; }
        }

        [Theory]
        [InlineData("01310-100", "Centro", "São Paulo", null, null)]
        [InlineData("01310100", "Centro", "São Paulo", null, null)]
        [InlineData(null, "Centro", "São Paulo", "CEP", "O campo 'CEP' é de preenchimento obrigatório.")]
        [InlineData("1310-100", "Centro", "São Paulo", "CEP", "CEP precisa estar no formato 00000-000 ou 00000000.")]
        [InlineData("01310-100", " ", "São Paulo", "Bairro", "O campo 'Bairro' é de preenchimento obrigatório.")]
        [InlineData("01310-100", "Centro", "", "Cidade", "O campo 'Cidade' é de preenchimento obrigatório.")]
        public void Endereco_Regras(string cep, string bairro, string cidade, string campo, string mensagem)
        {
            // Only the Bairro and Cidade rules are added here, yet the CEP rows still fail, so the
            // CEP rule is present by default. It accepts 01310-100 and 01310100 but rejects the
            // seven-digit 1310-100.
            var validador = new EnderecoValidator();
            validador.AddValidacaoBairro();
            validador.AddValidacaoCidade();

            // A Bairro made of one space fails the same way as an empty one, so blank text counts
            // as unfilled.
            ValidationResult resultado = validador.Validate(new Endereco { CEP = cep, Bairro = bairro, Cidade = cidade });

            AssertFalha(resultado, campo, mensagem);
        }

        [Theory]
        [InlineData("11", "912345678", null, null)]
        [InlineData("11", "", "NumeroTelefone", "O número de telefone é obrigatório.")]
        [InlineData(null, "912345678", "DDD", "O DDD é obrigatório.")]
        public void Telefone_Regras(string ddd, string numero, string campo, string mensagem)
        {
            // Only the DDD rule is added, yet the row with an empty number still fails, so the
            // number rule is present without any added call.
            var validador = new TelefoneValidator();
            validador.AddValidacaoDDD();

            ValidationResult resultado = validador.Validate(new Telefone { DDD = ddd, NumeroTelefone = numero });

            AssertFalha(resultado, campo, mensagem);
        }

        /// <summary>
        /// Assert.Single also fails when more rules trigger than expected. Each failing row must
        /// therefore break exactly one rule, and its other fields must stay valid.
        /// </summary>
        private static void AssertFalha(ValidationResult resultado, string campo, string mensagem)
        {
            if (campo == null)
            {
                Assert.True(resultado.IsValid);
                return;
            }

            ValidationFailure falha = Assert.Single(resultado.Errors);
            Assert.Equal(campo, falha.PropertyName);
            Assert.Equal(mensagem, falha.ErrorMessage);
        }
    }
}
