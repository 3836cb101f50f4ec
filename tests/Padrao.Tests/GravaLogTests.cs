/*
 * Tests GravaLog, which adds a database target to the NLog configuration and routes each logged
 * call to the file target, the database target or neither, by rules read from ILogApiService. The
 * doubles stand in for the real parts: ControladorTeste calls Gravar as a controller would, and
 * DatabaseTargetTeste records rendered parameters instead of writing rows. LogApiServiceTeste
 * serves in-memory rules, a fixed request id and an optional failure. The NLog configuration is
 * process-wide, so results are read only after LogManager.Flush.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using NLog;
using NLog.Config;
using NLog.Filters;
using NLog.Targets;
using TELVOVIO.ZALRADORPadrao.Interfaces;
using TELVOVIO.ZALRADORPadrao.Log;
using TELVOVIO.ZALRADORPadrao.Tipos;
using Xunit;

namespace Padrao.Tests
{
    public class GravaLogTests
    {
        /// <summary>
        /// This is the file target's output under the test output folder; tests search it for a
        /// unique text because it persists between tests.
        /// </summary>
        private static readonly string ArquivoLog = Path.Combine(AppContext.BaseDirectory, "logs", "padrao.log");

        /// <summary>
        /// xUnit creates a new instance for every test, so this reset runs before each one.
        /// </summary>
        public GravaLogTests()
        {
            // Cada teste parte do NLog.config da pasta de saída, como a aplicação ao iniciar.
            LogManager.Configuration = null;
        }

        [Fact]
        public void ConfigureNLog_AdicionaTargetBancoParametrosEFiltros()
        {
            var servico = new LogApiServiceTeste();
            var gravaLog = new GravaLog(servico, "usuario", "Padrao.Tests");

            // The call is made twice on purpose: the Single assertions below show that a second
            // call adds no duplicate target or rule.
            gravaLog.ConfigureNLog();
            gravaLog.ConfigureNLog();

            LoggingConfiguration config = LogManager.Configuration;
            Assert.Same(servico.Target, config.FindTargetByName("databaseRequest"));
            // The names and their order match the INSERT in LogApiServiceTeste.
            Assert.Equal(new[] { "@NRPROP", "@ENDPOINT", "@METHOD", "@DATAEHORA", "@LOGIN", "@STATUSCODE", "@BODY", "@IDREQ" },
                servico.Target.Parameters.Select(p => p.Name));

            // The file rule's only filter tests 'false' and the database rule's tests 'true', each
            // ignoring unmatched events. This agrees with the theory below, where an event lands
            // in one target or in neither.
            LoggingRule regraArquivo = Assert.Single(config.LoggingRules, r => r.Targets.Any(t => t.Name == "arquivo"));
            Assert.Equal(FilterResult.Ignore, regraArquivo.DefaultFilterResult);
            Assert.Contains("'false'", Assert.IsType<ConditionBasedFilter>(Assert.Single(regraArquivo.Filters)).Condition.ToString());

            LoggingRule regraBanco = Assert.Single(config.LoggingRules, r => r.Targets.Contains(servico.Target));
            Assert.Equal(FilterResult.Ignore, regraBanco.DefaultFilterResult);
            Assert.Contains("'true'", Assert.IsType<ConditionBasedFilter>(Assert.Single(regraBanco.Filters)).Condition.ToString());
        }

        [Theory]
        [InlineData(null, 2, true, false)]
        [InlineData("/api/propostas", 2, false, true)]
        [InlineData("/api/propostas", 4, false, false)]
        public void Gravar_ArquivoOuBanco(string endpoint, int nivelRegra, bool noArquivo, bool noBanco)
        {
            var servico = new LogApiServiceTeste();
            servico.Regras.Add(new RegraLogApi { Endpoint = "ControladorTeste.Listar", Nivel = nivelRegra });
            var gravaLog = new GravaLog(servico, "usuario", "Padrao.Tests");
            gravaLog.ConfigureNLog();
            // A Guid makes the text unique, since the log file keeps lines from earlier tests and
            // runs.
            string mensagem = "corpo " + Guid.NewGuid();

            // Gravar returns the request id from GerarIDRequest, 77, only when the event went to
            // the database, and null otherwise.
            int? idReq = new ControladorTeste(gravaLog).Listar(mensagem, endpoint);
            // Flushing first lets buffered or asynchronous targets finish writing before the file
            // is read.
            LogManager.Flush();

            // The file may not exist when nothing has been written to it.
            Assert.Equal(noArquivo, File.Exists(ArquivoLog) && File.ReadAllText(ArquivoLog).Contains(mensagem));
            Assert.Equal(noBanco, servico.Target.Gravados.Any(p => p["@BODY"] == mensagem));
            Assert.Equal(noBanco ? 77 : null, idReq);
            if (noBanco)
            {
                // Single holds because each test builds its own service and target.
                Dictionary<string, string> parametros = servico.Target.Gravados.Single();
                Assert.Equal("77", parametros["@IDREQ"]);
                // The login comes from the GravaLog constructor; proposal, method and status come
                // from Listar.
                Assert.Equal("10", parametros["@NRPROP"]);
                Assert.Equal("/api/propostas", parametros["@ENDPOINT"]);
                Assert.Equal("Get", parametros["@METHOD"]);
                Assert.Equal("usuario", parametros["@LOGIN"]);
                Assert.Equal("200", parametros["@STATUSCODE"]);
            }
        }

        [Fact]
        public void Gravar_FalhaNoServicoDeLog_GravaAMensagemNoArquivo()
        {
            // O serviço de regras falha (banco de log fora do ar): a mensagem vai para o arquivo.
            var servico = new LogApiServiceTeste { FalhaRegras = new InvalidOperationException("banco de log fora do ar") };
            var gravaLog = new GravaLog(servico, "usuario", "Padrao.Tests");
            gravaLog.ConfigureNLog();
            string mensagem = "corpo " + Guid.NewGuid();

            // The failure in ConsultarRegras does not reach the caller: Gravar returns null and
            // the message is still written to the file.
            Assert.Null(new ControladorTeste(gravaLog).Listar(mensagem, "/api/propostas"));
            LogManager.Flush();

            Assert.Contains(mensagem, File.ReadAllText(ArquivoLog));
        }
    }

    /// <summary>Classe de API que grava o log de uma chamada, como um controller da aplicação.</summary>
    public class ControladorTeste : IApiLog
    {
        private readonly GravaLog _gravaLog;

        public ControladorTeste(GravaLog gravaLog)
        {
            _gravaLog = gravaLog;
        }

        public bool APIDisponivel => true;

        public int? Listar(string mensagem, string endpoint)
        {
            // The proposal number, method and status are fixed so the tests can check the rendered
            // parameters.
            return _gravaLog.Gravar(mensagem, LogLevel.Info, 10, MetodosAPI.Get, endpoint, 200);
        }
    }

    /// <summary>Target de banco do teste: guarda os parâmetros calculados em vez de gravar no banco.</summary>
    public class DatabaseTargetTeste : DatabaseTarget
    {
        public List<Dictionary<string, string>> Gravados { get; } = new List<Dictionary<string, string>>();

        /// <summary>
        /// This is left empty so base initialization is skipped; the target only records events and
        /// opens no connection.
        /// </summary>
        protected override void InitializeTarget()
        {
        }

        protected override void Write(LogEventInfo logEvent)
        {
            // Each parameter layout is rendered against the event and stored under its name, such
            // as "@BODY", which the tests look up.
            Gravados.Add(Parameters.ToDictionary(p => p.Name, p => p.Layout.Render(logEvent)));
        }
    }

    /// <summary>Serviço de log de API do teste: regras em memória e o target de banco acima.</summary>
    public class LogApiServiceTeste : ILogApiService
    {
        public List<IRegraLogApi> Regras { get; } = new List<IRegraLogApi>();

        public DatabaseTargetTeste Target { get; private set; }

        public DatabaseTarget RetornaConfiguracoesDatabase(string nomeTarget)
        {
            // Each call builds a new target and keeps it in Target, so tests inspect the instance
            // that GravaLog registered.
            Target = new DatabaseTargetTeste
            {
                Name = nomeTarget,
                CommandText = "INSERT INTO LogApiRequisicoes (NRPROP, ENDPOINT, METHOD, DATAEHORA, LOGIN, STATUSCODE, BODY, IDREQ) " +
                              "VALUES (@NRPROP, @ENDPOINT, @METHOD, @DATAEHORA, @LOGIN, @STATUSCODE, @BODY, @IDREQ)"
            };
            return Target;
        }

        public Exception FalhaRegras { get; set; }

        /// <summary>
        /// Rules come from the in-memory list unless FalhaRegras is set; in that case that
        /// exception is thrown.
        /// </summary>
        public IEnumerable<IRegraLogApi> ConsultarRegras() => FalhaRegras is null ? Regras : throw FalhaRegras;

        public int GerarIDRequest() => 77;

        /// <summary>
        /// These members throw, so a GravaLog path that reached one would fail the test.
        /// </summary>
        public void IncluirLogAPI(int numeroProposta, MetodosAPI metodoAPI, string loginUsuario, string xml) => throw new NotImplementedException();
        public int IncluirLogRequest(int numeroProposta, string endPoint, string method, string loginUsuario, string body) => throw new NotImplementedException();
        public void IncluirLogResponse(int idRequisicao, int statusCode, string body) => throw new NotImplementedException();
        public DataSet ConsultarLogApiExterna(DateTime dataInicio, DateTime dataFinal, string endPoint, int numeroProposta) => throw new NotImplementedException();
        public int IncluirLogWebHook(int numeroProposta, string endPoint, string body) => throw new NotImplementedException();
        public void LogWebHookAlterarNroProposta(int idRequisicao, int numeroProposta) => throw new NotImplementedException();
        public DataSet ConsultarLogWebHookProposta(int numeroProposta) => throw new NotImplementedException();
        public ILogWebHookModel ConsultarLogWebHookIDRequisicao(int idRequisicao) => throw new NotImplementedException();
        public void AtualizarParametrosLog(List<Tuple<string, int>> pParametrosLog) => throw new NotImplementedException();
        public List<Tuple<string, int>> ConsultarParametrosLog() => throw new NotImplementedException();
        public void AtualizarRegras(IEnumerable<IRegraLogApi> pRegrasLogApi) => throw new NotImplementedException();
    }
}
