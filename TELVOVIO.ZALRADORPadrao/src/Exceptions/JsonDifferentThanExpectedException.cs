namespace TELVOVIO.ZALRADORPadrao.Exceptions
{
    /// <summary>
    /// Esta exceção foi criada para caso o json retornado pela API termine com erro de conversão de json no formato cSharp.
    /// </summary>
    public class JsonDifferentThanExpectedException : BaseBksException
    {
        /// <summary>
        /// Thrown when the partner body cannot be converted to the expected C# type, not for HTTP
        /// failures.
        /// </summary>
        public JsonDifferentThanExpectedException( ){}

        public JsonDifferentThanExpectedException(string mensagem, params object[] args)
            : base(mensagem, args)
        { }

        /// <summary>
        /// Pass the raw partner body as respostaParceiro so the unparsable payload is kept for
        /// later inspection.
        /// </summary>
        public JsonDifferentThanExpectedException(int httpStatusCode, string apiParceiro, string fase, string respostaParceiro, string mensagem, params object[] args)
            : base(httpStatusCode, apiParceiro, fase, respostaParceiro, mensagem, args)
        { }

        /// <summary>
        /// Use this form when the failed conversion should send the proposal flow elsewhere.
        /// </summary>
        public JsonDifferentThanExpectedException(int httpStatusCode, string apiParceiro, string fase, string acaoNecessaria, string urlRedirecionar, string respostaParceiro, string mensagem, params object[] args)
            : base(httpStatusCode, apiParceiro, fase, acaoNecessaria, urlRedirecionar, respostaParceiro, mensagem, args)
        { }


    }
}
