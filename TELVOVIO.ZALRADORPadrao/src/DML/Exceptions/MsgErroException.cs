/*
 * Builds the exception message by passing the template and arguments to string.Format.
 */
using System;

namespace TELVOVIO.ZALRADORPadrao.DML.Exceptions
{
    public class MsgErroException : Exception
    {
        /// <summary>
        /// Braces in mensagem are format items, so stray braces or missing args make string.Format
        /// throw FormatException.
        /// </summary>
        public MsgErroException(String mensagem, params object[] args) : base(string.Format(mensagem, args)) { }
    }
}
