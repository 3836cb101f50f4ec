/*
 * Tests that JDErro.GerarErro throws a JDErro carrying the code, the field and a message with the
 * given text, and that the looping message spans five lines. It also tests that the enum
 * extensions map members to and from their Description and DefaultValue attributes.
 */
using System;
using System.ComponentModel;
using TELVOVIO.Util;
using Xunit;

namespace Util.Tests
{
    public class JDErroTests
    {
        [Theory]
        [InlineData(JDErro.CAMPOOBRIGATORIO, "Nome")]
        [InlineData(JDErro.ERROCODBACKNAOENCONTRADO, "BPOBACK")]
        [InlineData(999, "999")]
        public void GerarErro_LancaJDErroComAMensagemDoCodigo(int pCodigo, string pTexto)
        {
            // The thrown JDErro is captured so that its properties can be inspected.
            var erro = Assert.Throws<JDErro>(() => JDErro.GerarErro("Campo", pCodigo, pTexto));
            Assert.Equal(pCodigo, erro.CodErro);
            Assert.Equal("Campo", erro.Campo);
            Assert.Contains(pTexto, erro.Message);
        }

        [Fact]
        public void DesErro_CalculoLoopingTemCincoLinhas()
        {
            // Four line breaks give five parts, because Split takes the whole NewLine string as
            // one separator.
            Assert.Equal(5, JDErro.DesErro(JDErro.CALCULOLOOPING, "").Split(Environment.NewLine).Length);
        }
    }

    public class EnumTests
    {
        public enum TipoTeste
        {
            [Description("Pessoa Física"), DefaultValue("F")]
            Fisica,
            [Description("Pessoa Jurídica"), DefaultValue("J")]
            Juridica,
            SemAtributo
        }

        [Fact]
        public void DescriptionEDefaultValue_IdaEVolta()
        {
            Assert.Equal("Pessoa Jurídica", TipoTeste.Juridica.ToDescription());
            // Members without the attribute fall back to their name for the description and to
            // null for the default value.
            Assert.Equal("SemAtributo", TipoTeste.SemAtributo.ToDescription());
            Assert.Equal("F", TipoTeste.Fisica.ToDefaultValue());
            Assert.Null(TipoTeste.SemAtributo.ToDefaultValue());
            Assert.Equal(TipoTeste.Juridica, "Pessoa Jurídica".GetEnumValueFromDescription<TipoTeste>());
            Assert.Equal(TipoTeste.Fisica, "F".GetEnumValueFromDefaultValue<TipoTeste>());
        }

        [Fact]
        public void GetEnumValueFromDescription_TextoInexistenteLancaMensagemDoRecurso()
        {
            // Assert.Throws matches the exact type, so a plain Exception is expected, not a
            // subclass.
            var erro = Assert.Throws<Exception>(() => "Outra".GetEnumValueFromDescription<TipoTeste>());
            Assert.Contains("descrição", erro.Message);
            erro = Assert.Throws<Exception>(() => "X".GetEnumValueFromDefaultValue<TipoTeste>());
            Assert.Contains("valor padrão", erro.Message);
        }
    }
}
