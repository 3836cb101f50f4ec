/*
 * Tests the exception helpers: the two-way mapping between exception types and HTTP status codes,
 * the user message built from any exception, and the fluent Add methods that attach partner API
 * data. They also cover the throw helpers and the round trip through OutputErrorApi. Partner names
 * and phases go in with "api" and "Fase" prefixes and come back stripped, the API name
 * upper-cased. The formatted message then prefixes "[API ...] Fase ...".
 */
using System;
using System.Net;
using FluentValidation;
using TELVOVIO.ZALRADORPadrao.Exceptions;
using TELVOVIO.ZALRADORPadrao.Modelos;
using Xunit;

namespace Padrao.Tests
{
    public class ExcecoesTests
    {
        [Theory]
        [InlineData(HttpStatusCode.Unauthorized)]
        [InlineData(HttpStatusCode.BadRequest)]
        [InlineData(HttpStatusCode.NotFound)]
        [InlineData(HttpStatusCode.NotAcceptable)]
        [InlineData(HttpStatusCode.PreconditionFailed)]
        [InlineData(HttpStatusCode.Conflict)]
        [InlineData(HttpStatusCode.ExpectationFailed)]
        [InlineData(HttpStatusCode.InternalServerError)]
        public void StatusCode_IdaEVolta(HttpStatusCode codigo)
        {
            Type tipo = ExceptionHelper.GetExceptionTypeByStatusCode(codigo);
            // CreateInstance needs a public constructor taking one string, so each mapped type
            // must have one. Mapping the instance back must give the starting code.
            var excecao = (Exception)Activator.CreateInstance(tipo, "erro");

            Assert.Equal(codigo, excecao.GetExceptionCorrespondingStatusCode());
        }

        [Fact]
        public void StatusCode_ExcecoesSemTipoProprio()
        {
            // Exceptions with no type of their own still map: a null argument to BadRequest, a
            // timeout to InternalServerError. An unmapped code such as 418 gives the base
            // Exception type.
            Assert.Equal(HttpStatusCode.BadRequest, new ArgumentNullException("p").GetExceptionCorrespondingStatusCode());
            Assert.Equal(HttpStatusCode.InternalServerError, new TimeoutException().GetExceptionCorrespondingStatusCode());
            Assert.Equal(typeof(Exception), ExceptionHelper.GetExceptionTypeByStatusCode((HttpStatusCode)418));
        }

        [Fact]
        public void MensagemUsuario_ExcecaoDeParceiro()
        {
            // The arguments are status, partner API, phase, partner response and message.
            // "apiCobranca" and "FaseContratar" become "[API COBRANCA] Fase Contratar" in the
            // message, while the status and raw response go to the details.
            var excecao = new MsgErroException(422, "apiCobranca", "FaseContratar", "{\"code\":422}", "Saldo insuficiente");

            IMensagemUsuario mensagem = excecao.GetMensagemUsuario();

            Assert.Equal("Erro tratado", mensagem.Titulo);
            Assert.Equal(Severity.Error, mensagem.Gravidade);
            Assert.Equal("[API COBRANCA] Fase Contratar : Saldo insuficiente", mensagem.Mensagem);
            Assert.Contains("StatusCode : 422", mensagem.Detalhes);
            Assert.Contains("Resposta COBRANCA:{\"code\":422}", mensagem.Detalhes);
        }

        [Fact]
        public void MensagemUsuario_ExcecoesInternas()
        {
            // With three levels, the innermost message becomes the user message. The details
            // number only the two outer ones, "1/2" and "2/2", so the innermost text is not
            // repeated there.
            var excecao = new InvalidOperationException("externa", new ArgumentException("meio", new Exception("interna")));

            IMensagemUsuario mensagem = excecao.GetMensagemUsuario();

            Assert.Equal("Operação inválida", mensagem.Titulo);
            Assert.Equal("interna", mensagem.Mensagem);
            Assert.Contains("1/2: externa", mensagem.Detalhes);
            Assert.Contains("2/2: meio", mensagem.Detalhes);
            Assert.DoesNotContain(": interna", mensagem.Detalhes);
        }

        [Fact]
        public void MensagemUsuario_AggregateDesembrulhaExcecaoBks()
        {
            // The aggregate is unwrapped, so the title, the Warning severity and the message come
            // from the inner NotFoundException, with 7 filled into {0}.
            var excecao = new AggregateException(new NotFoundException("Proposta {0} não encontrada", 7));

            IMensagemUsuario mensagem = excecao.GetMensagemUsuario();

            Assert.Equal("Recurso não encontrado", mensagem.Titulo);
            Assert.Equal(Severity.Warning, mensagem.Gravidade);
            Assert.Equal("Proposta 7 não encontrada", mensagem.Mensagem);
        }

        [Fact]
        public void ExcecaoParceiro_EnriquecidaPorAdd()
        {
            // Each Add returns the same exception typed as NotFoundException, so the chain keeps
            // its type. The anonymous response is stored as JSON with the null property left out,
            // and HttpStatusCode 404 becomes the number 404.
            NotFoundException excecao = ExceptionFactory.Create<NotFoundException>("Proposta {0} não encontrada", 10)
                .AddApiParceiro("ApiPagamentos")
                .AddFase("FaseConsulta")
                .AddRespostaParceiro(HttpStatusCode.NotFound, new { codigo = 404, detalhe = (string)null })
                .AddMensagemParceiro("Proposta inexistente")
                .AddAcaoNecessaria("Refazer a consulta")
                .AddUrlRedirecionar("/propostas");

            Assert.Equal("Proposta 10 não encontrada", excecao.Message);
            Assert.Equal("PAGAMENTOS", excecao.ApiParceiro);
            Assert.Equal("Consulta", excecao.Fase);
            Assert.Equal(404, excecao.StatusCodeParceiro);
            Assert.Equal("{\"codigo\":404}", excecao.RespostaParceiro);
            Assert.Equal("Refazer a consulta", excecao.AcaoNecessaria);
            Assert.Equal("/propostas", excecao.UrlRedirecionar);
            // The header line with the exception message comes first, then on a new line the
            // partner message followed by the status in parentheses.
            Assert.Equal("[API PAGAMENTOS] Fase Consulta : Proposta 10 não encontrada" + Environment.NewLine
                + "Proposta inexistente(404)", excecao.MensagemFormatadaErroApi);
        }

        [Fact]
        public void ExceptionFactory_Lanca()
        {
            var lancada = Assert.Throws<MsgWarningException>(() => ExceptionFactory.ThrowWithMessage<MsgWarningException>("Limite {0} excedido", 3));
            Assert.Equal("Limite 3 excedido", lancada.Message);

            // ThrowIfNull throws only for a null target; the next call has no assertion because
            // passing means nothing was thrown.
            Assert.Throws<NotFoundException>(() => ((object)null).ThrowIfNull<NotFoundException>("Cliente {0}", "X"));
            new object().ThrowIfNull<NotFoundException>("Cliente {0}", "X");

            var excecao = new PackageException("pacote");
            // Throw raises the very instance it is called on.
            Assert.Same(excecao, Assert.Throws<PackageException>(() => excecao.Throw()));
        }

        [Theory]
        [InlineData("Saldo insuficiente", null)]
        [InlineData("Resposta {0}", "{\"code\":422}")]
        public void OutputErrorApi_IdaEVolta(string mensagem, string argumento)
        {
            // The arguments are status, API, phase, required action, redirect URL, partner
            // response, message and its format argument.
            var excecao = new MsgErroException(422, "apiCobranca", "FaseContratar", "Refazer login", "/login", "{\"code\":422}",
                mensagem, argumento).AddMensagemParceiro("Saldo insuficiente");

            OutputErrorApi saida = excecao.ToOutputErrorApi();

            // TipoExcecao holds the class name without namespace.
            Assert.Equal("MsgErroException", saida.TipoExcecao);
            Assert.Equal(excecao.Message, saida.Mensagem);
            Assert.Equal(excecao.MensagemFormatadaErroApi, saida.MensagemFormatadaErroApi);

            // ToBksException rebuilds a BaseBksException, and every field asserted below survives
            // with the names already stripped.
            BaseBksException volta = saida.ToBksException();

            Assert.Equal(excecao.Message, volta.Message);
            Assert.Equal("COBRANCA", volta.ApiParceiro);
            Assert.Equal("Contratar", volta.Fase);
            Assert.Equal(422, volta.StatusCodeParceiro);
            Assert.Equal("{\"code\":422}", volta.RespostaParceiro);
            Assert.Equal("Saldo insuficiente", volta.MensagemParceiroApi);
            Assert.Equal("Refazer login", volta.AcaoNecessaria);
            Assert.Equal("/login", volta.UrlRedirecionar);
            Assert.Equal(excecao.MensagemFormatadaErroApi, volta.MensagemFormatadaErroApi);
        }
    }
}
