namespace TELVOVIO.ZALRADORPadrao.Exceptions
{
    /// <summary>
    /// Esta exceção foi criada para caso precisemos armazenar a resposta do Parceiro que gerou erro de execução para exibir para a tela que exibira ao cliente.
    /// </summary>
    public class PackageException : BaseBksException
    {
        /// <summary>
        /// Keeps the partner response that caused the failure so it can be shown on the client
        /// screen.
        /// </summary>
        public PackageException() { }

        public PackageException(string mensagem, params object[] args)
            : base(mensagem, args)
        { }

        /// <summary>
        /// respostaParceiro is the text meant for display and should hold the partner body.
        /// </summary>
        public PackageException(int httpStatusCode, string apiParceiro, string fase, string respostaParceiro, string mensagem, params object[] args)
            : base(httpStatusCode, apiParceiro, fase, respostaParceiro, mensagem, args)
        { }

        public PackageException(int httpStatusCode, string apiParceiro, string fase, string acaoNecessaria, string urlRedirecionar, string respostaParceiro, string mensagem, params object[] args)
            : base(httpStatusCode, apiParceiro, fase, acaoNecessaria, urlRedirecionar, respostaParceiro, mensagem, args)
        { }
    }
}
