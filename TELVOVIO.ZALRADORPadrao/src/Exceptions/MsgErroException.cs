/*
 * Exception type for error messages. It adds no members of its own, and each of its four
 * constructors forwards its arguments unchanged to BaseBksException.
 */
namespace TELVOVIO.ZALRADORPadrao.Exceptions
{
    public class MsgErroException : BaseBksException
    {
        public MsgErroException() { }

        public MsgErroException(string mensagem, params object[] args)
            : base(mensagem, args)
        { }

        public MsgErroException(int httpStatusCode, string apiParceiro, string fase, string respostaParceiro, string mensagem, params object[] args)
            : base(httpStatusCode, apiParceiro, fase, respostaParceiro, mensagem, args)
        { }

        /// <summary>
        /// Differs from the previous overload only by acaoNecessaria and urlRedirecionar, passed
        /// between fase and respostaParceiro.
        /// </summary>
        public MsgErroException(int httpStatusCode, string apiParceiro, string fase, string acaoNecessaria, string urlRedirecionar, string respostaParceiro, string mensagem, params object[] args)
            : base(httpStatusCode, apiParceiro, fase, acaoNecessaria, urlRedirecionar, respostaParceiro, mensagem, args)
        { }
    }
}
