/*
 * Carries no fields of its own; every constructor passes its arguments straight to
 * BaseBksException. Nothing here checks that httpStatusCode is 404, so the caller supplies
 * whatever code it has.
 */
namespace TELVOVIO.ZALRADORPadrao.Exceptions
{
    /// <summary>
    /// Esta exceção foi criada para caso a API retorne 404 full filled da api.
    /// </summary>
    public class NotFoundException : BaseBksException
    {
        /// <summary>
        /// The parameterless form sets nothing itself.
        /// </summary>
        public NotFoundException() { }

        public NotFoundException(string mensagem, params object[] args)
            : base(mensagem, args)
        { }

        public NotFoundException(int httpStatusCode, string apiParceiro, string fase, string respostaParceiro, string mensagem, params object[] args)
            : base(httpStatusCode, apiParceiro, fase, respostaParceiro, mensagem, args)
        { }

        public NotFoundException(int httpStatusCode, string apiParceiro, string fase, string acaoNecessaria, string urlRedirecionar, string respostaParceiro, string mensagem, params object[] args)
            : base(httpStatusCode, apiParceiro, fase, acaoNecessaria, urlRedirecionar, respostaParceiro, mensagem, args)
        { }
    }
}
