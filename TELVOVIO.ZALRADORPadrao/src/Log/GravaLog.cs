/*
 * Sends each log message either to the file targets from NLog.config or to a database target,
 * using the IsApiLog event property as the switch. ConfigureNLog loads NLog.config, limits every
 * existing rule to events marked IsApiLog "false", and adds a database target and rule that accept
 * only events marked "true". Gravar walks the stack to find the calling method, and uses its name,
 * minus the configured namespace prefix, as the logger name. An event goes to the database only
 * when an endpoint is given, the caller's type implements an interface named IApiLog, and a rule
 * from the log service matches that logger name and level. Every other event is written as a file
 * event, and the split between the two depends on ConfigureNLog having run.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using TELVOVIO.ZALRADORPadrao.Interfaces;
using NLog;
using NLog.Config;
using NLog.Filters;
using NLog.Targets;
using TELVOVIO.ZALRADORPadrao.Tipos;

namespace TELVOVIO.ZALRADORPadrao.Log
{
    public class GravaLog : IGravaLog
    {
        /// <summary>
        /// Static and shared by every instance; both file and database events are written through
        /// this one logger, each carrying its own logger name.
        /// </summary>
        private static readonly ILogger _logger = NLog.LogManager.GetCurrentClassLogger();

        private readonly ILogApiService _logApiService;
        private readonly string _usuarioLogado;
        private readonly string _nameSpace;

        /// <summary>
        /// All three arguments are required, and a null one throws ArgumentNullException; nameSpace
        /// is the prefix that Gravar strips from caller names to build the logger names that rules
        /// are matched against.
        /// </summary>
        public GravaLog(ILogApiService logApiService,
                        string usuarioLogado,
                        string nameSpace)
        {
            _logApiService = logApiService ??
                             throw new ArgumentNullException(nameof(logApiService),
                                 $"Nao foi possivel criar nova instância da classe {nameof(GravaLog)} " +
                                 "pois o objeto e nulo");
            _usuarioLogado = usuarioLogado ??
                             throw new ArgumentNullException(nameof(usuarioLogado),
                                 $"Nao foi possivel criar nova instância da classe {nameof(GravaLog)} " +
                                 "pois o objeto e nulo");

            _nameSpace = nameSpace ?? throw new ArgumentNullException(nameof(nameSpace),
                $"Nao foi possivel criar nova instância da classe {nameof(GravaLog)} " +
                "pois o objeto e nulo");
        }

        ///<inheritdoc cref="IGravaLog.ConfigureNLog"/>
        public void ConfigureNLog()
        {
            _logger.Info("Configurando NLog");

            // Loading the file replaces whatever configuration was active, so the steps below
            // always start from NLog.config.
            LogManager.Setup().LoadConfigurationFromFile("NLog.config");

            LoggingConfiguration currentConfig = LogManager.Configuration;
            // A "databaseRequest" target already in the config marks this setup as done; returning
            // here keeps a second call from adding the filters and the database rule again.
            Target dbTarget = currentConfig.FindTargetByName("databaseRequest");

            if (dbTarget != null)
            {
                _logger.Info("NLog já possui configuracao de target BD");
                return;
            }

            // After this loop, events without an IsApiLog property, such as plain calls on other
            // loggers or on this class's own logger, match no condition and are ignored by these
            // rules.
            foreach (LoggingRule rule in currentConfig.LoggingRules)
            {
                _logger.Debug("Adicionado filtro ApiLog a regra {RuleName}", rule.RuleName);
                // NLog 4.7 logs events no filter decides on (Neutral); the file rules must ignore them.
                rule.DefaultFilterResult = FilterResult.Ignore;
                rule.Filters.Add(new ConditionBasedFilter
                {
                    Condition = "equals('${event-properties:item=IsApiLog}', 'false')",
                    Action = FilterResult.Log
                });
            }

            _logger.Info("Carregando configuracao do target database");
            // The service builds the target, including its connection; this method only adds the
            // parameters, whose event-property names match those that Gravar sets.
            var dbLogTarget = _logApiService.RetornaConfiguracoesDatabase("databaseRequest");

            #region [parametros para inserção em DB]

            dbLogTarget.Parameters.Add(new DatabaseParameterInfo("@NRPROP", "${event-properties:item=NRPROP}"));
            dbLogTarget.Parameters.Add(new DatabaseParameterInfo("@ENDPOINT", "${event-properties:item=ENDPOINT}"));
            dbLogTarget.Parameters.Add(new DatabaseParameterInfo("@METHOD", "${event-properties:item=METHOD}"));
            // The timestamp is rendered when the entry is written, not taken from an event
            // property.
            dbLogTarget.Parameters.Add(new DatabaseParameterInfo("@DATAEHORA",
                "${date:format=yyyy-MM-dd HH\\:mm\\:ss}"));
            dbLogTarget.Parameters.Add(new DatabaseParameterInfo("@LOGIN", "${event-properties:item=LOGIN}"));
            dbLogTarget.Parameters.Add(new DatabaseParameterInfo("@STATUSCODE", "${event-properties:item=STATUSCODE}"));
            // The body column receives the rendered message text.
            dbLogTarget.Parameters.Add(new DatabaseParameterInfo("@BODY", "${message}"));
            dbLogTarget.Parameters.Add(new DatabaseParameterInfo("@IDREQ", "${event-properties:item=IDREQ}"));

            #endregion

            currentConfig.AddTarget(dbLogTarget);

            // Catches every logger name from Trace upward; the filter below then admits only
            // events that Gravar marked IsApiLog "true".
            LoggingRule dbRule = new LoggingRule("*", NLog.LogLevel.Trace, dbLogTarget)
            {
                DefaultFilterResult = FilterResult.Ignore
            };

            dbRule.Filters.Add(new ConditionBasedFilter
            {
                Condition = "equals('${event-properties:item=IsApiLog}', 'true')",
                Action = FilterResult.Log
            });

            currentConfig.LoggingRules.Add(dbRule);


            // Assigning the configuration back and reconfiguring existing loggers makes loggers
            // that were already created use the new filters and target.
            LogManager.Configuration = currentConfig;
            _logger.Info("Reconfigurando niveis do NLog");
            LogManager.ReconfigExistingLoggers();
        }

        /// <inheritdoc cref="IGravaLog.Erro(string, object[])"/>
        public void Erro(string pMensagem, params object[] args)
        {
            // Formats only when arguments exist, so a message with literal braces and no arguments
            // reaches Gravar unchanged instead of making string.Format throw.
            if (args == null || !args.Any())
            {
                // No endpoint is passed, so Gravar always writes these to the file target.
                Gravar(pMensagem, NLog.LogLevel.Error, 0, MetodosAPI.NaoDefinido);
                return;
            }

            Gravar(string.Format(pMensagem, args), NLog.LogLevel.Error, 0, MetodosAPI.NaoDefinido);
        }

        /// <inheritdoc cref="IGravaLog.Warn(string, object[])"/>
        public void Warn(string pMensagem, params object[] args)
        {
            // string.Format runs even with no arguments and outside Gravar's try block, so the
            // message must be valid format text.
            Gravar(string.Format(pMensagem, args), NLog.LogLevel.Warn, 0, MetodosAPI.NaoDefinido);
        }

        /// <inheritdoc cref="IGravaLog.Debug(string, object[])"/>
        public void Debug(string pMensagem, params object[] args)
        {
            Gravar(string.Format(pMensagem, args), NLog.LogLevel.Debug, 0, MetodosAPI.NaoDefinido);
        }

        /// <inheritdoc cref="IGravaLog.Error(Exception, string, object[])"/>
        public void Error(Exception pException, string pMensagem, params object[] args)
        {
            Gravar(string.Format(pMensagem, args), NLog.LogLevel.Error, 0, MetodosAPI.NaoDefinido, pException: pException);
        }

        /// <inheritdoc cref="IGravaLog.Gravar(string, LogLevel, int, MetodosAPI, string, int?, int?, Exception)"/>
        public int? Gravar(string mensagem,
                           NLog.LogLevel logLevel,
                           int pNrProposta = 0,
                           MetodosAPI pMetodo = MetodosAPI.NaoDefinido,
                           string endpoint = null,
                           int? statuscode = null,
                           int? idReq = null,
                           Exception pException = null)
        {
            // Returns null when the event goes to the file target or no rule matches; otherwise
            // returns the request id that was written.
            try
            {
                var callingMethodName = GetCallingMethodName();
                // Example: with nameSpace "Api" and caller "Api.Controllers.Foo.Get", loggerName
                // becomes "Controllers.Foo.Get" and the type looked up is "Api.Controllers.Foo".
                // Replace strips every occurrence of the prefix, not only the leading one.
                var loggerName = callingMethodName.Replace(_nameSpace + ".", "");

                // Removes the method name after the last dot (and the dot of ".ctor"), leaving the
                // declaring type's full name, which is looked up below.
                callingMethodName = callingMethodName.Contains('.')
                    ? callingMethodName.Remove(callingMethodName.LastIndexOf('.')).TrimEnd('.')
                    : callingMethodName;

                _logger.Trace(
                    "Classe: {ClassName} - LoggerName: {LoggerName} - Endpoint: {Endpoint}",
                    callingMethodName,
                    loggerName,
                    endpoint ?? "Nao informado");

                // The caller's type is looked up in every loaded assembly; a null result makes
                // ImplementsIApiLog throw. That exception, like any other failure here, is caught
                // below.
                if (endpoint is null || !ImplementsIApiLog(AppDomain.CurrentDomain.GetAssemblies()
                        .Select(a => a.GetType(callingMethodName)).FirstOrDefault(t => t != null)))
                {
                    _logger.Trace(
                        "Nenhum endpoint definido ou classe nao implementa interface IApiLog, gravando target arquivo");
                    GravarLogTargetArquivo(logLevel, loggerName, mensagem, pException);
                    return null;
                }

                var logEventInfo = new LogEventInfo(logLevel, loggerName, mensagem) { Exception = pException };

                _logger.Trace("Consultando regradas de log API");
                // A rule matches when its Endpoint equals the full logger name, including the
                // method, and its Nivel is at most the level ordinal. Example: Nivel 2 (Info)
                // admits Warn (3) and Error (4) but not Debug (1).
                bool deveGravar = _logApiService.ConsultarRegras().Any(x =>
                   x.Endpoint == loggerName && !(x.Nivel > logLevel.Ordinal));

                if (!deveGravar)
                {
                    _logger.Trace(
                        "Nenhumam regra encontrada para o endpoint {LoggerName} com nivel inferior ou igual a {Level}",
                        loggerName,
                        logLevel.Name);

                    return null;
                }

                // An id is taken from the service only after a rule matches, so filtered events
                // use none; a caller can pass its own idReq to group several entries.
                idReq = idReq ?? _logApiService.GerarIDRequest();
                _logger.Trace("Logando para o id de requisicao {IdReq}", idReq);

                logEventInfo.Properties["IDREQ"] = idReq;
                logEventInfo.Properties["IsApiLog"] = "true";
                logEventInfo.Properties["NRPROP"] = pNrProposta;
                logEventInfo.Properties["ENDPOINT"] = endpoint;
                // NaoDefinido is stored as an empty string instead of its enum name.
                logEventInfo.Properties["METHOD"] = pMetodo == MetodosAPI.NaoDefinido
                    ? ""
                    : pMetodo.ToString();
                logEventInfo.Properties["LOGIN"] = _usuarioLogado;
                // A missing status code is stored as -1.
                logEventInfo.Properties["STATUSCODE"] = statuscode ?? -1;

                _logger.Log(logEventInfo);
            }
            catch (Exception ex)
            {
                // Failures are logged and never rethrown, so logging never breaks the caller; the
                // message then goes to the file target under this class's logger, and the return
                // value is the incoming idReq.
                _logger.Error(ex, "Falha ao registrar log. Registrando com logger geral. Erro: {0}", ex.Message);
                GravarLogTargetArquivo(logLevel, _logger.Name, mensagem, pException);
            }

            return idReq;
        }

        /// <summary>
        /// Recupera o nome do método chamador
        /// </summary>
        /// <returns></returns>
        private static string GetCallingMethodName()
        {
            _logger.Trace("Recuperando método chamador");
            var stackTrace = new StackTrace();

            var namespacesToIgnore = new[]
            {
                "IXTEREN.ApiCommons", "TELVOVIO.ZALRADORPadrao", "APILanlaLor", "ApiService", "IApiService",
                "System.Runtime.CompilerServices" // Adicionado para ignorar namespaces de máquinas de estado async
            };

            // Starts at frame 2, which skips this method and its direct caller; wrapper frames
            // from the namespaces listed above, which include this library's own, are skipped by
            // the substring check below.
            for (int i = 2; i < stackTrace.FrameCount; i++)
            {
                var method = stackTrace.GetFrame(i)?.GetMethod();
                if (method == null)
                {
                    _logger.Trace("Método não encontrado no frame. Continuando...");
                    continue;
                }

                var declaringType = method.DeclaringType;
                if (declaringType == null || namespacesToIgnore.Any(ns => declaringType.FullName.Contains(ns)))
                {
                    _logger.Trace("Ignorando namespace ou tipo nulo: {DeclaringType}", declaringType?.FullName);
                    continue;
                }

                // Ignora métodos em estados internos (como MoveNext) de máquinas de estado
                if (method.Name == "MoveNext" && declaringType.Name.Contains("StateMachine"))
                {
                    _logger.Trace("Frame async detectado. Ignorando.");
                    continue;
                }

                // Uses the form "Namespace.Type.Method"; constructors yield ".ctor", which gives
                // the double dot that Gravar trims.
                var resultado = $"{declaringType.FullName}.{method.Name}";
                _logger.Trace("Método encontrado: {FullMethodName}", resultado);

                return resultado;
            }

            _logger.Warn("Nenhum método chamador encontrado. Retornando 'UnknownMethod'.");
            // The name has no dot, so Gravar looks up "UnknownMethod" as a type; when an endpoint
            // was given, that lookup finds nothing and the write falls back to the file target
            // through the catch.
            return "UnknownMethod";
        }

        /// <summary>
        /// Grava log no target de arquivo do NLog
        /// </summary>
        /// <param name="pLogLevel"></param>
        /// <param name="pMetodo"></param>
        /// <param name="pMessage"></param>
        /// <param name="pException"></param>
        private static void GravarLogTargetArquivo(NLog.LogLevel pLogLevel,
                                                   string pMetodo,
                                                   string pMessage,
                                                   Exception pException)
        {
            // The logger name is the caller's name passed in as pMetodo, and IsApiLog "false"
            // makes only the file rules from ConfigureNLog accept the event.
            LogEventInfo logEvent = new(pLogLevel, pMetodo, pMessage)
            {
                Properties = { ["IsApiLog"] = "false" }
            };

            if (pException != null)
            {
                logEvent.Exception = pException;
            }

            _logger.Log(logEvent);
        }

        /// <summary>
        /// Verifica se a classe que disparou o log implementa a interface IApiLog
        /// </summary>
        /// <param name="callerType">Tipo da classe que chamou o log</param>
        /// <returns></returns>
        private static bool ImplementsIApiLog(Type callerType)
        {
            // Matches by simple interface name only, so an interface named IApiLog in any
            // namespace qualifies.
            return callerType.GetInterfaces().Any(t => t.Name == "IApiLog");
        }
    }
}
