/*
 * Same formatting as MsgErroException, but a separate type that catch blocks can tell apart.
 */
using System;

namespace TELVOVIO.ZALRADORPadrao.DML.Exceptions
{
    public class MsgWarningException : Exception
    {
        public MsgWarningException(String mensagem, params object[] args) : base(string.Format(mensagem, args)) { }
    }
}
