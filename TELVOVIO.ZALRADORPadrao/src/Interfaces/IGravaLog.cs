/*
 * Logging contract with per-level helpers plus a general Gravar entry point that takes an NLog
 * level and optional API context.
 */
using System;
using TELVOVIO.ZALRADORPadrao.Tipos;

namespace TELVOVIO.ZALRADORPadrao.Interfaces
{
    public interface IGravaLog
    {
        void ConfigureNLog();

        void Erro(string pMensagem, params object[] args);

        void Warn(string pMensagem, params object[] args);

        void Debug(string pMensagem, params object[] args);

        void Error(Exception pException, string pMensagem, params object[] args);

        /// <summary>
        /// Every parameter after logLevel is optional, and the return is a nullable int, so callers
        /// must handle a null result.
        /// </summary>
        Nullable<int> Gravar(string mensagem, NLog.LogLevel logLevel, int pNrProposta = 0, MetodosAPI pMetodo = MetodosAPI.NaoDefinido, string endpoint = null, Nullable<int> statuscode = null, Nullable<int> idReq = null, Exception pException = null);


    }
}
