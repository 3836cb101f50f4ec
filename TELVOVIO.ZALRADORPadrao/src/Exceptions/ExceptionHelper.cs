using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using FluentValidation;
using TELVOVIO.ZALRADORPadrao.Modelos;
using Newtonsoft.Json;
using NLog;

namespace TELVOVIO.ZALRADORPadrao.Exceptions
{
    /// <summary>
    /// Maps exceptions to HTTP codes and to user-facing messages.
    /// </summary>
    public static class ExceptionHelper
    {
        private static readonly ILogger _logger = LogManager.GetCurrentClassLogger();

        ///<summary>
        /// Extensão para verificar o status code correspondente de uma Exception.
        ///</summary>
        ///<returns>O Status Code correspondente a uma exception.</returns>
        public static HttpStatusCode GetExceptionCorrespondingStatusCode(this Exception ex)
        {
            // Order matters: ArgumentNullException must come before ArgumentException because it
            // derives from it; unknown types give 500.
            return ex switch
            {
                UnauthorizedException => HttpStatusCode.Unauthorized,
                ArgumentNullException => HttpStatusCode.BadRequest,
                ArgumentException => HttpStatusCode.BadRequest,
                ValidationException => HttpStatusCode.BadRequest,
                NotFoundException => HttpStatusCode.NotFound,
                MsgWarningException => HttpStatusCode.NotAcceptable,
                MsgErroException => HttpStatusCode.PreconditionFailed,
                JsonDifferentThanExpectedException => HttpStatusCode.Conflict,
                PackageException => HttpStatusCode.ExpectationFailed,
                InternalServerErrorException => HttpStatusCode.InternalServerError,
                _ => HttpStatusCode.InternalServerError
            };
        }

        /// <summary>
        /// Obtém o tipo de exception correspondente a um código de status HTTP.
        /// </summary>
        /// <param name="httpStatusCode">O código de status HTTP.</param>
        /// <returns>O tipo de exception correspondente ao código de status HTTP.</returns>
        public static Type GetExceptionTypeByStatusCode(HttpStatusCode httpStatusCode) =>
            httpStatusCode switch
            {
                HttpStatusCode.Unauthorized => typeof(UnauthorizedException),
                HttpStatusCode.BadRequest => typeof(ValidationException),
                HttpStatusCode.NotFound => typeof(NotFoundException),
                HttpStatusCode.NotAcceptable => typeof(MsgWarningException),
                HttpStatusCode.PreconditionFailed => typeof(MsgErroException),
                HttpStatusCode.Conflict => typeof(JsonDifferentThanExpectedException),
                HttpStatusCode.ExpectationFailed => typeof(PackageException),
                HttpStatusCode.InternalServerError => typeof(InternalServerErrorException),
                _ => typeof(Exception)
            };

        /// <summary>
        /// Retorna a mensagem da exception mais interna, caso exista.
        /// </summary>
        /// <param name="exception">A exception para obter detalhes da mensagem.</param>
        /// <returns>O conteúdo do campo Exception.Message da exception mais interna.</returns>
        /// <exception cref="ArgumentNullException">
        /// Lançado quando a exception passada por parâmetro é nula.
        /// </exception>
        public static string GetInnermostExceptionMessage(this Exception exception)
        {
            return exception.GetInnermostExceptionMessage(out _);
        }

        /// <summary>
        /// Retorna a mensagem da exception mais interna e preenche o parametro de
        /// retorno com todas as exceptions encompassadas.
        /// </summary>
        /// <param name="exception">A exception para obter detalhes da mensagem.</param>
        /// <param name="exceptions">Lista de todas as exceptions encompassadas.</param>
        /// <returns>O conteúdo do campo Exception.Message da exception mais interna.</returns>
        /// <exception cref="ArgumentNullException">
        /// Lançado quando a exception passada por parâmetro é nula.
        /// </exception>
        public static string GetInnermostExceptionMessage(this Exception exception, out List<Exception> exceptions)
        {
            if (exception == null)
            {
                throw new ArgumentNullException(nameof(exception));
            }

            Exception curr = exception;
            int count = 0;
            // Keys run from 1 (outermost) to count (innermost). Every level is logged at Error on
            // each call.
            var exceptionsDictionary = new Dictionary<int, Exception>();

            while (curr != null)
            {
                exceptionsDictionary.Add(++count, curr);
                curr = curr.InnerException;
            }

            exceptionsDictionary.ToList().ForEach(x =>
                _logger.Error(x.Value, "Exception {Key}/{Count}: {Message}", x.Key, count, x.Value.Message));

            // The list is filled only when there is an inner exception; a lone exception gives an
            // empty list, never null.
            exceptions = exceptionsDictionary.Count > 1 ? exceptionsDictionary.Values.ToList() : new List<Exception>();

            return exceptionsDictionary[count].Message;
        }
        /// <summary>
        /// Gera uma mensagem de usuário com base na exceção fornecida.
        /// </summary>
        /// <param name="ex">Exceção a ser tratada.</param>
        /// <returns>Uma mensagem de usuário com informações sobre a exceção.</returns>
        public static IMensagemUsuario GetMensagemUsuario(this Exception ex)
        {
            IMensagemUsuario mensagemUsuario;
            string mensagem = ex.GetInnermostExceptionMessage(out List<Exception> exceptions);
            var dethails = new StringBuilder();
            if (ex is BaseBksException ixterenException)
            {
                // A formatted partner message, when present, replaces the innermost message.
                if (!String.IsNullOrEmpty(ixterenException.MensagemFormatadaErroApi))
                    mensagem = ixterenException.MensagemFormatadaErroApi;

                if (!string.IsNullOrEmpty(ixterenException.AcaoNecessaria))
                    dethails.AppendLine($"Ação necessária : {ixterenException.AcaoNecessaria}");

                // Partner details are added only for a positive status code; an empty response is
                // written as "Vazia".
                if (ixterenException.StatusCodeParceiro > 0)
                {
                    dethails.AppendLine($"StatusCode : {ixterenException.StatusCodeParceiro}");
                    dethails.AppendLine($"Resposta {ixterenException.ApiParceiro}:" + (string.IsNullOrEmpty(ixterenException.RespostaParceiro) ? "Vazia" : ixterenException.RespostaParceiro));
                }
            }

            int? listCount = exceptions?.Count;
            if (listCount > 1)
            {
                dethails.AppendLine("Exceções internas: ");
                // The innermost exception is the last list entry and is left out here because its
                // message is the main text. Example: with 3 levels, "1/2" and "2/2" are the outer
                // two.
                for (int i = 0; i < listCount - 1; i++)
                    dethails.AppendLine($"{i + 1}/{listCount - 1}: {exceptions[i].Message}");
            }

            switch (ex)
            {
                case UnauthorizedException:
                    mensagemUsuario = new MensagemUsuario("Acesso não autorizado", Severity.Error);
                    break;
                // ArgumentNullException is caught by the ArgumentException pattern as well; both
                // give "Requisição inválida".
                case ArgumentNullException or ArgumentException:
                    mensagemUsuario = new MensagemUsuario("Requisição inválida", Severity.Warning);
                    break;
                case ValidationException:
                    mensagemUsuario = new MensagemUsuario("Dados inválidos", Severity.Warning);
                    break;
                case NotFoundException:
                    mensagemUsuario = new MensagemUsuario("Recurso não encontrado", Severity.Warning);
                    break;
                case MsgWarningException:
                    mensagemUsuario = new MensagemUsuario("Aviso", Severity.Warning);
                    break;
                case MsgErroException:
                    mensagemUsuario = new MensagemUsuario("Erro tratado", Severity.Error);
                    break;
                case JsonDifferentThanExpectedException:
                    mensagemUsuario = new MensagemUsuario("Json diferente do esperado", Severity.Error);
                    break;
                case PackageException:
                    mensagemUsuario = new MensagemUsuario("Erro no pacote", Severity.Error);
                    break;
                case InvalidOperationException:
                    mensagemUsuario = new MensagemUsuario("Operação inválida", Severity.Error);
                    break;
                case NullReferenceException:
                    mensagemUsuario = new MensagemUsuario("Objeto nulo", Severity.Error);
                    break;
                case InternalServerErrorException:
                    mensagemUsuario = new MensagemUsuario("Erro interno", Severity.Error);
                    break;
                // Only an aggregate whose first inner exception is a BaseBksException is
                // unwrapped; that call builds and logs its own message, and the details gathered
                // here are discarded.
                case AggregateException aggregateException
                    when aggregateException.InnerException is BaseBksException baseException:
                    return baseException.GetMensagemUsuario();
                default:
                    mensagemUsuario = new MensagemUsuario("Erro não tratado", Severity.Error);
                    break;
            }

            mensagemUsuario.SetMensagem(mensagem);
            mensagemUsuario.SetDetalhes(dethails.ToString());
            mensagemUsuario.SetStackTrace(ex.StackTrace);

            // Construir a representação JSON da mensagem para o log
            string jsonMensagem = JsonConvert.SerializeObject(mensagemUsuario);

            // Info-level messages are logged as warnings, same as unknown severities.
            switch (mensagemUsuario.Gravidade)
            {
                case Severity.Error:
                    _logger.Error("Mensagem de erro exibida ao usuário: {0}", jsonMensagem);
                    break;
                case Severity.Warning:
                    _logger.Warn("Mensagem de alerta exibida ao usuário: {0}", jsonMensagem);
                    break;
                case Severity.Info:
                    _logger.Warn("Mensagem de informação exibida ao usuário: {0}", jsonMensagem);
                    break;
                default:
                    _logger.Warn("Mensagem de tipo desconhecida exibida ao usuário: {0}", jsonMensagem);
                    break;
            }

            return mensagemUsuario;
        }
    }
}
