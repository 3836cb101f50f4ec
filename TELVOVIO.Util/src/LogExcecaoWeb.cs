/*
 * Adds request and host details to an exception log entry for web code. Each property is read live
 * from the current HTTP context or the environment, and every getter swallows any exception and
 * returns an empty string. Building log text therefore does not fail when there is no request, no
 * session or no host name.
 */
using System;
using System.Web;

namespace TELVOVIO.Util
{
    public abstract class LogExcecaoWeb : LogExcecao
    {
        public string Url
        {
            get
            {
                try
                {
                    return HttpContext.Current.Request.Url.ToString();
                }
                catch
                {
                    return String.Empty;
                }
            }
        }

        public string IP
        {
            get
            {
                try
                {
                    return HttpContext.Current.Request.UserHostAddress;
                }
                catch
                {
                    return String.Empty;
                }
            }
        }

        public string Servidor
        {
            get
            {
                try
                {
                    return System.Environment.MachineName;
                }
                catch
                {
                    return String.Empty;
                }
            }
        }

        public string DataUltimoRequest
        {
            get
            {
                try
                {
                    return HttpContext.Current.Timestamp.ToString();
                }
                catch
                {
                    return String.Empty;
                }
            }
        }

        /// <summary>
        /// The time from the start of the current request to this read, as a TimeSpan string such
        /// as "00:00:01.2500000". Outside a request the null context throws, and the catch gives an
        /// empty string.
        /// </summary>
        public string TempoUltimoRequest
        {
            get
            {
                try
                {
                    return DateTime.Now.Subtract(HttpContext.Current.Timestamp).ToString();
                }
                catch
                {
                    return String.Empty;
                }
            }
        }

        public string IdSessao
        {
            get
            {
                try
                {
                    // Empty when the request has no session, such as when session state is off,
                    // because reading SessionID on a null Session throws.
                    return HttpContext.Current.Session.SessionID;
                }
                catch
                {
                    return String.Empty;
                }
            }
        }

        public LogExcecaoWeb(Exception pEx)
            : base(pEx)
        {
        }
    }
}
