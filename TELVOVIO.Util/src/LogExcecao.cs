/*
 * Bundles a caught exception with caller-supplied context (user, project version, client code,
 * system date, system name, extra lines) and exposes text views of it and its innermost cause.
 * Subclasses format these in ObterTextoLog; GeraLogProcessamento.GerarLogExcecao appends that text
 * to its buffer and, unless the exception is a JDErro, also passes the object to
 * LogTracerException.
 */
using System;
using System.Collections.Generic;

namespace TELVOVIO.Util
{
    /// <summary>
    /// Abstract, so each concrete log type comes from a subclass that supplies ObterTextoLog.
    /// </summary>
    public abstract class LogExcecao
    {
        /// <summary>
        /// Every derived text property below wraps access in try/catch and yields an empty string
        /// when the exception is null.
        /// </summary>
        public Exception Exececao { get; set; }

        public string MensagemExcecao
        {
            get
            {
                try
                {
                    return this.Exececao.Message;
                }
                catch
                {
                    return String.Empty;
                }
            }
        }

        public string ExcecaoTexto
        {
            get
            {
                try
                {
                    // Exception.ToString includes the type, message, inner exceptions and stack
                    // trace, unlike MensagemExcecao.
                    return this.Exececao.ToString();
                }
                catch
                {
                    return String.Empty;
                }
            }
        }

        public string ClasseExcecao
        {
            get
            {
                try
                {
                    // Full type name with namespace, for example System.InvalidOperationException.
                    return this.Exececao.GetType().ToString();
                }
                catch
                {
                    return String.Empty;
                }
            }
        }

        public string IDErro
        {
            get
            {
                try
                {
                    // This is the exception object's hash code, so it is not unique across errors
                    // or processes.
                    return Exececao.GetHashCode().ToString();
                }
                catch
                {
                    return String.Empty;
                }
            }
        }

        public string MensagemExcecaoBase
        {
            get
            {
                try
                {
                    // GetBaseException follows InnerException to the innermost exception; with no
                    // inner exception this equals the original.
                    return this.Exececao.GetBaseException().Message;
                }
                catch
                {
                    return String.Empty;
                }
            }
        }

        public string ExcecaoBase
        {
            get
            {
                try
                {
                    // Full text of the innermost exception, including its own stack trace.
                    return this.Exececao.GetBaseException().ToString();
                }
                catch
                {
                    return String.Empty;
                }
            }
        }

        public String Usuario { get; set; }

        public String VersaoProjeto { get; set; }

        public String SiglaCliente { get; set; }

        public DateTime DataSistema { get; set; }

        public String NomeSistema { get; set; }

        /// <summary>
        /// Left null by the constructor until a caller assigns a list.
        /// </summary>
        public List<String> OutrasInformacoes { get; set; }

        /// <summary>
        /// Only the exception is set here; the context properties keep their defaults (null, or
        /// DateTime.MinValue for DataSistema) until assigned.
        /// </summary>
        public LogExcecao(Exception pEx)
        {
            this.Exececao = pEx;
        }

        /// <summary>
        /// The returned text is appended as is under the ERRO header of the processing log.
        /// </summary>
        public abstract string ObterTextoLog();
    }
}
