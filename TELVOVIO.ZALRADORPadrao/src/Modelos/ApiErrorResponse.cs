/*
 * Holds an HTTP status, the raw response text and a typed payload, which defaults to null.
 */
using System.Net;

namespace TELVOVIO.ZALRADORPadrao.Modelos
{
    public class ApiErrorResponse<TError> where TError : class
    {
        public HttpStatusCode StatusCode { get; set; }
        public TError Data { get; set; } = null;
        public string Response { get; set; }
    }
}
