/*
 * Serializable user-facing message with a title, text, details, stack trace and a FluentValidation
 * Severity. The setters are internal, so outside this assembly values come only from the
 * constructors and the Set methods.
 */
using FluentValidation;
using System;

namespace TELVOVIO.ZALRADORPadrao.Modelos
{
    [Serializable]
    public class MensagemUsuario : IMensagemUsuario
    {
        public string Titulo { get; internal set; }
        public string Mensagem { get; internal set; }
        public string Detalhes { get; internal set; }
        public string StackTrace { get; internal set; }
        public Severity Gravidade { get; internal set; }

        /// <summary>
        /// Neither constructor sets StackTrace; only SetStackTrace assigns it.
        /// </summary>
        public MensagemUsuario(string titulo, string mensagem, string detalhes, Severity gravidade)
        {
            this.Titulo = titulo;
            this.Mensagem = mensagem;
            this.Detalhes = detalhes;
            this.Gravidade = gravidade;
        }

        /// <summary>
        /// Leaves Mensagem and Detalhes null, to be filled afterwards through SetMensagem and
        /// SetDetalhes.
        /// </summary>
        public MensagemUsuario(string titulo, Severity gravidade)
        {
            this.Titulo = titulo;
            this.Gravidade = gravidade;
        }

        public void SetMensagem(string mensagem)
        {
            this.Mensagem = mensagem;
        }

        public void SetDetalhes(string detalhes)
        {
            this.Detalhes = detalhes;
        }

        public void SetStackTrace(string stacktrace)
        {
            this.StackTrace = stacktrace;
        }
    }
}
