/*
 * Carries no fields of its own; each constructor forwards its arguments to BaseBksException
 * unchanged. No constructor checks that httpStatusCode is 401, so the status value stored depends
 * entirely on the caller.
 */
namespace TELVOVIO.ZALRADORPadrao.Exceptions
{
    /// <summary>
    /// Esta exceção foi criada para caso a API retorne 401 full filled da api.
    /// </summary>
    public class UnauthorizedException : BaseBksException
    {
        public UnauthorizedException() { }

        public UnauthorizedException(string mensagem, params object[] args)
            : base(mensagem, args)
        { }

        /// <summary>
        /// Use this overload when there is no required action or redirect URL to report.
        /// </summary>
        public UnauthorizedException(int httpStatusCode, string apiParceiro, string fase, string respostaParceiro, string mensagem, params object[] args)
            : base(httpStatusCode, apiParceiro, fase, respostaParceiro, mensagem, args)
        { }

        public UnauthorizedException(int httpStatusCode, string apiParceiro, string fase, string acaoNecessaria, string urlRedirecionar, string respostaParceiro, string mensagem, params object[] args)
            : base(httpStatusCode, apiParceiro, fase, acaoNecessaria, urlRedirecionar, respostaParceiro, mensagem, args)
        { }

    }
}
