namespace TELVOVIO.ZALRADORPadrao.Exceptions
{
    /// <summary>
    /// Esta exceção foi criada para caso a API retorne 500 Erro de Servidor não full filled da api.
    /// </summary>
    public class InternalServerErrorException : BaseBksException
    {
        /// <summary>
        /// Parameterless form leaves every partner field at its default, so handlers must not
        /// assume a status code or partner name is set.
        /// </summary>
        public InternalServerErrorException( ){}

        /// <summary>
        /// The message and args go to the base unchanged; only partner-free text is carried.
        /// </summary>
        public InternalServerErrorException(string mensagem, params object[] args)
            : base(mensagem, args)
        { }

        public InternalServerErrorException(int httpStatusCode, string apiParceiro, string fase, string respostaParceiro, string mensagem, params object[] args)
            : base(httpStatusCode, apiParceiro, fase, respostaParceiro, mensagem, args)
        { }

        /// <summary>
        /// Adds the follow-up action and redirect target, which the partner-free forms leave unset.
        /// </summary>
        public InternalServerErrorException(int httpStatusCode, string apiParceiro, string fase, string acaoNecessaria, string urlRedirecionar, string respostaParceiro, string mensagem, params object[] args)
            : base(httpStatusCode, apiParceiro, fase, acaoNecessaria, urlRedirecionar, respostaParceiro, mensagem, args)
        { }
    }
}
