using FluentValidation;

namespace TELVOVIO.ZALRADORPadrao.Modelos
{
    public interface IMensagemUsuario
    {
        /// <summary>
        /// Gravidade do Erro.
        /// </summary>
        Severity Gravidade { get; }

        /// <summary>
        /// Título de mensagem na tela de erro.
        /// </summary>
        string Titulo { get; }

        /// <summary>
        /// Mensagem específica para o Usuario final.
        /// </summary>
        string Mensagem { get; }

        /// <summary>
        /// Detalhes da Excessão
        /// </summary>
        string Detalhes { get; }

        /// <summary>
        /// Setters are separate from the read-only properties, so the text can change after
        /// creation.
        /// </summary>
        void SetMensagem(string mensagem);

        void SetDetalhes(string detalhes);

        /// <summary>
        /// There is no getter for the stack trace; where it is kept depends on the implementation.
        /// </summary>
        void SetStackTrace(string stacktrace);
    }
}
