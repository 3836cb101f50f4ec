/*
 * Exception type for warning messages with no state of its own. All four constructors pass their
 * arguments straight to BaseBksException, so storage and message handling come from that base.
 */
namespace TELVOVIO.ZALRADORPadrao.Exceptions
{
    public class MsgWarningException : BaseBksException
    {
        public MsgWarningException() { }

        public MsgWarningException(string mensagem, params object[] args)
            : base(mensagem, args)
        { }

        public MsgWarningException(int httpStatusCode, string apiParceiro, string fase, string respostaParceiro, string mensagem, params object[] args)
            : base(httpStatusCode, apiParceiro, fase, respostaParceiro, mensagem, args)
        { }

        /// <summary>
        /// Adds acaoNecessaria and urlRedirecionar between fase and respostaParceiro; argument
        /// order must match the base constructor.
        /// </summary>
        public MsgWarningException(int httpStatusCode, string apiParceiro, string fase, string acaoNecessaria, string urlRedirecionar, string respostaParceiro, string mensagem, params object[] args)
            : base(httpStatusCode, apiParceiro, fase, acaoNecessaria, urlRedirecionar, respostaParceiro, mensagem, args)
        { }
    }
}
