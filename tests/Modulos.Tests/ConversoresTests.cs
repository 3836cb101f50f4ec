/*
 * Checks the conversions between stored codes and the DML enums in both directions. The codes are
 * numeric and string operation codes, product codes read from enum descriptions, single-letter TAC
 * and simple/compound codes, and guarantee bases. Each test converts a code to an enum and back,
 * so a change on either side of a pair fails here. The last test pins the exact text, whitespace
 * and escaping of the two XML strings DadosXML builds.
 */
using System;
using TELVOVIO.Modulos.DML;
using Xunit;

namespace Modulos.Tests
{
    public class ConversoresTests
    {
        [Fact]
        public void TipoOperacaoProposta_CodigoIgualAoValorDoEnum()
        {
            // Codes 0 through 11 must equal the enum's numeric values, checked through the int
            // overload, the string overload and the reverse conversion.
            for (int codigo = 0; codigo <= 11; codigo++)
            {
                var tipo = (TipoDeOperacaoProposta)codigo;
                Assert.Equal(tipo, TipoOperacao.RetornarTipoDeOperacaoProposta(codigo));
                Assert.Equal(tipo, TipoOperacao.RetornarTipoDeOperacaoProposta(codigo.ToString()));
                Assert.Equal(codigo, TipoOperacao.RetornarTipoDeOperacaoProposta(tipo));
            }
            // Edge cases: surrounding spaces are accepted (" 5 " gives Cartao), 12, just past the
            // looped range, gives Venda_A_Vista, and an empty string gives
            // Emprestimo_Financiamento.
            Assert.Equal(TipoDeOperacaoProposta.Cartao, TipoOperacao.RetornarTipoDeOperacaoProposta(" 5 "));
            Assert.Equal(TipoDeOperacaoProposta.Venda_A_Vista, TipoOperacao.RetornarTipoDeOperacaoProposta("12"));
            Assert.Equal(TipoDeOperacaoProposta.Emprestimo_Financiamento, TipoOperacao.RetornarTipoDeOperacaoProposta(""));
            // Policy-expense operations have their own enum; code 8 is checked both ways.
            Assert.Equal(TipoDeOperacaoPoliticaDespesa.Compra_de_Divida, TipoOperacao.ConverterTipoOperacaoPoliticaDespesa(8));
            Assert.Equal(8, TipoOperacao.ConverterTipoOperacaoPoliticaDespesa(TipoDeOperacaoPoliticaDespesa.Compra_de_Divida));
        }

        [Fact]
        public void TipoOperacaoProduto_CodigoEhONumeroDaDescricao()
        {
            // A descrição de cada produto começa pelo seu código ("31. Empréstimo CP").
            foreach (TipoOperacaoProduto produto in Enum.GetValues(typeof(TipoOperacaoProduto)))
            {
                // The code is the text before the first dot, trimmed, so every product's
                // description must agree with both ConverterTipoOperacao overloads.
                string codigo = EnumUtil.RetornarEnumItemDescricaoFormatada(produto).Split('.')[0].Trim();
                Assert.Equal(codigo, TipoOperacao.ConverterTipoOperacao(produto));
                Assert.Equal(produto, TipoOperacao.ConverterTipoOperacao(codigo));
            }
        }

        /// <summary>
        /// The empty code pairs with NaoDefinido in both directions, and its display text is "Não
        /// Selecionado".
        /// </summary>
        [Theory]
        [InlineData("1", TiposGarantiaSobre.ValorBem, "Valor do Bem")]
        [InlineData("2", TiposGarantiaSobre.ValorBruto, "Valor Bruto")]
        [InlineData("3", TiposGarantiaSobre.ValorFinanciado, "Valor Financiado")]
        [InlineData("4", TiposGarantiaSobre.Digitado, "Digitado")]
        [InlineData("", TiposGarantiaSobre.NaoDefinido, "Não Selecionado")]
        public void Garantia_ConverteSobre(string codigo, TiposGarantiaSobre sobre, string texto)
        {
            Assert.Equal(sobre, Garantia.ConverterTipoGarantiaSobre(codigo));
            Assert.Equal(codigo, Garantia.ConverterTipoGarantiaSobre(sobre));
            // The text overload takes the enum member name from ToString (for example "ValorBem"),
            // not the display text checked on SobreStr.
            Assert.Equal(sobre, Garantia.ConverterTipoGarantiaSobreTexto(sobre.ToString()));
            Assert.Equal(texto, new Garantia { Sobre = sobre }.SobreStr);
        }

        [Fact]
        public void Garantias_OrdenadasPeloNumero()
        {
            var garantias = new Garantias { new Garantia { Numero = 3 }, new Garantia { Numero = 1 }, new Garantia { Numero = 2 } };
            // Sort gets no comparer, so it uses Garantia's default ordering, which this pins to
            // Numero ascending.
            garantias.Sort();
            Assert.Equal(new[] { 1, 2, 3 }, garantias.ConvertAll(g => g.Numero));
        }

        [Theory]
        [InlineData("P", TiposTAC.Percentual)]
        [InlineData("V", TiposTAC.Valor)]
        [InlineData("T", TiposTAC.PorTabelaRelacionamento)]
        [InlineData("D", TiposTAC.DigitadaNoCadastro)]
        [InlineData("F", TiposTAC.Fator)]
        [InlineData("X", TiposTAC.PorTabelaFinanciamento)]
        [InlineData("A", TiposTAC.FaixaValores)]
        [InlineData("M", TiposTAC.FaixaValoresSimples)]
        [InlineData("", TiposTAC.NaoDefinido)]
        [InlineData("S", TipoSimplesComposto.Simples)]
        [InlineData("C", TipoSimplesComposto.Composto)]
        [InlineData("", TipoSimplesComposto.NaoDefinido)]
        public void Generico_TACESimplesComposto_IdaEVolta(string codigo, Enum tipo)
        {
            // The runtime type picks the converter pair, and one tuple comparison checks both
            // directions. The cast to Enum makes the actual tuple's element types match the
            // expected one.
            if (tipo is TiposTAC tac)
                Assert.Equal((tac, codigo), (Generico.ConverterTipoTAC(codigo), Generico.ConverterTipoTAC(tac)));
            else
                Assert.Equal((tipo, codigo), ((Enum)Generico.ConverterTipoSimplesComposto(codigo), Generico.ConverterTipoSimplesComposto((TipoSimplesComposto)tipo)));
        }

        [Theory]
        [InlineData(TiposSistema.EmprestimoConsignado, "Consignado")]
        [InlineData(TiposSistema.CartaoConsignado, "Cartão Consignado")]
        [InlineData(TiposSistema.Veiculos, "Veículos")]
        public void TiposSistema_Descricao(TiposSistema sistema, string descricao)
        {
            Assert.Equal(descricao, EnumUtil.RetornarEnumItemDescricaoFormatada(sistema));
        }

        [Fact]
        public void DadosXML_MontaTextos()
        {
            var dados = new DadosXML
            {
                CodigoSistema = "BPOBACK", UrlRetorno = "r.aspx?a=1&b=2", SiteOrigem = "o", Usuario = "u", Rotina = "ROT", UrlAnterior = "a"
            };
            dados.Parametros.Add("proposta", "<123>");

            // The parameter key becomes an upper-case element, and in the value only '<' is
            // escaped while '>' stays. Normalizing CRLF keeps the test independent of the platform
            // newline.
            Assert.Equal("<DADOS>\n<PROPOSTA>&lt;123></PROPOSTA></DADOS>\n", dados.ToStringParam().Replace("\r\n", "\n"));

            // The spacing in this template must match the output character for character.
            string campo = "       <CAMPOS>            <CAMPO>{0}</CAMPO>            <VALOR>{1}</VALOR>       </CAMPOS>";
            // The six general fields come in this fixed order before PARAMETROS, and the '&' in
            // UrlRetorno is written as "&amp;".
            string esperado = "<DADOS>\n<DADOSGERAIS>\n"
                + string.Format(campo, "CODIGOSISTEMA", "BPOBACK") + string.Format(campo, "URLRETORNO", "r.aspx?a=1&amp;b=2")
                + string.Format(campo, "SITEORIGEM", "o") + string.Format(campo, "USUARIO", "u")
                + string.Format(campo, "ROTINA", "ROT") + string.Format(campo, "URLANTERIOR", "a")
                + "</DADOSGERAIS>\n<PARAMETROS>\n" + string.Format(campo, "PROPOSTA", "&lt;123>") + "</PARAMETROS>\n</DADOS>\n";
            Assert.Equal(esperado, dados.montarXMLIntegracao().Replace("\r\n", "\n"));
        }
    }
}
