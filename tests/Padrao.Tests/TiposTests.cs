/*
 * Unit tests for the static converters in Tipos, for the two ways an OutputProcessaEsteira is
 * built, and for copying a Rotinas list. Each test builds its own values and asserts on them, so
 * the tests share no state and can run in any order.
 */
using System.Collections.Generic;
using TELVOVIO.ZALRADORPadrao.DML;
using TELVOVIO.ZALRADORPadrao.Interfaces;
using TELVOVIO.ZALRADORPadrao.Modelos;
using Xunit;

namespace Padrao.Tests
{
    public class TiposTests
    {
        /// <summary>
        /// Each pair checks a converter in both directions with one value: enum to code or text,
        /// then that text back to the same enum. A change to either side of a mapping breaks the
        /// pair.
        /// </summary>
        [Fact]
        public void Conversores_CodigoETexto_IdaEVolta()
        {
            Assert.Equal("J", Tipos.ConverterTipoPessoa(Tipos.TipoPessoa.Juridica));
            Assert.Equal(Tipos.TipoPessoa.Juridica, Tipos.ConverterTipoPessoa("J"));
            Assert.Equal("F", Tipos.ConverterSexo(Tipos.Sexo.Feminino));
            Assert.Equal(Tipos.Sexo.Feminino, Tipos.ConverterSexo("F"));
            Assert.Equal("R", Tipos.ConverterTipoBeneficiarioProposta(Tipos.TipoBeneficiarioProposta.Refin));
            Assert.Equal(Tipos.TipoBeneficiarioProposta.Refin, Tipos.ConverterTipoBeneficiarioProposta("R"));

            // The address, phone and carrier converters work on whole words rather than single
            // letters, and the carrier text is upper case.
            Assert.Equal("Comercial", Tipos.ConverterTextoTipoEndereco(Tipos.TipoEndereco.Comercial));
            Assert.Equal(Tipos.TipoEndereco.Comercial, Tipos.ConverterTextoTipoEndereco("Comercial"));
            Assert.Equal("Recado", Tipos.ConverterTextoTipoTelefone(Tipos.TipoTelefone.Recado));
            Assert.Equal(Tipos.TipoTelefone.Recado, Tipos.ConverterTextoTipoTelefone("Recado"));
            Assert.Equal("OI", Tipos.ConverterTextoTipoOperadora(Tipos.TipoOperadora.Oi));
            Assert.Equal(Tipos.TipoOperadora.Oi, Tipos.ConverterTextoTipoOperadora("OI"));

            // Only the enum-to-description direction is checked for residence type; the underscore
            // in the member name becomes a space in the description. The civil-status converter
            // maps an int rather than text, so 4 gives Viuvo and Viuvo gives 4.
            Assert.Equal("De Familiares", Tipos.ConverterDescricaoTipoResidencia(Tipos.TipoResidencia.De_Familiares));
            Assert.Equal(Tipos.EstadoCivil.Viuvo, Tipos.ConverterEstadoCivil(4));
            Assert.Equal(4, Tipos.ConverterEstadoCivil(Tipos.EstadoCivil.Viuvo));
        }

        /// <summary>
        /// Input that matches no code falls back to a default, and the default differs per
        /// converter: NaoDefinido for person type and sex, Loja for beneficiary type, Residencial
        /// for address and phone, and Outros for carrier.
        /// </summary>
        [Fact]
        public void Conversores_TextoDesconhecido_UsaOPadrao()
        {
            Assert.Equal(Tipos.TipoPessoa.NaoDefinido, Tipos.ConverterTipoPessoa("X"));
            // Null and empty text both give NaoDefinido, so the sex converter accepts null without
            // throwing.
            Assert.Equal(Tipos.Sexo.NaoDefinido, Tipos.ConverterSexo(null));
            Assert.Equal(Tipos.Sexo.NaoDefinido, Tipos.ConverterSexo(""));
            Assert.Equal(Tipos.Sexo.NaoDefinido, Tipos.ConverterSexo("Z"));
            Assert.Equal(Tipos.TipoBeneficiarioProposta.Loja, Tipos.ConverterTipoBeneficiarioProposta("Z"));
            Assert.Equal(Tipos.TipoEndereco.Residencial, Tipos.ConverterTextoTipoEndereco("Rural"));
            Assert.Equal(Tipos.TipoTelefone.Residencial, Tipos.ConverterTextoTipoTelefone("Fax"));
            // Matching is case sensitive: "OI" gives Oi in the test above, but "Oi" falls back to
            // Outros.
            Assert.Equal(Tipos.TipoOperadora.Outros, Tipos.ConverterTextoTipoOperadora("Oi"));
        }

        /// <summary>
        /// SeguirEsteira is a ready-made success value. A stop can be built with the PararEsteira
        /// factory or with the two-string constructor, and the loop checks that both give the same
        /// result.
        /// </summary>
        [Fact]
        public void OutputProcessaEsteira_SeguirEParar()
        {
            OutputProcessaEsteira seguir = OutputProcessaEsteira.SeguirEsteira;
            Assert.True(seguir.Sucesso);
            Assert.Equal(Tipos.TipoAcaoProcessoEsteira.SeguirEsteira, seguir.TipoAcaoProcessoEsteira);

            foreach (OutputProcessaEsteira parar in new[]
            {
                OutputProcessaEsteira.PararEsteira("Proposta recusada", "CPF bloqueado"),
                new OutputProcessaEsteira("Proposta recusada", "CPF bloqueado")
            })
            {
                Assert.False(parar.Sucesso);
                Assert.Equal(Tipos.TipoAcaoProcessoEsteira.PararEsteira, parar.TipoAcaoProcessoEsteira);
                Assert.Equal("Proposta recusada", parar.MensagemErro);
                // The second string becomes the only entry of DetalhesErro, and the first string
                // becomes MensagemErro.
                Assert.Equal(new List<string> { "CPF bloqueado" }, parar.DetalhesErro);
            }
        }

        [Fact]
        public void Rotinas_GuardaRotina()
        {
            // Como a ferramenta SQL monta a lista que passa à biblioteca de acesso.
            var rotinas = new Rotinas();
            rotinas.Add(new Rotina { NomeSistema = "BPOBACK", NomeRotina = "CADCLI", DescricaoRotina = "Cadastro de clientes", DescricaoMenu = "Clientes", Nivel = "2" });
            // The copy constructor is checked only through the copy, which must hold the same item
            // and still be usable as IListaRotinas.
            var copia = new Rotinas(rotinas);

            Assert.IsAssignableFrom<IListaRotinas>(copia);
            // Assert.Single fails unless the copy has exactly one item, and Assert.IsType returns
            // that item typed as Rotina for the field checks.
            Rotina rotina = Assert.IsType<Rotina>(Assert.Single(copia));
            Assert.Equal("CADCLI", rotina.NomeRotina);
            Assert.Equal("2", rotina.Nivel);
        }
    }
}
