/*
 * Generic serializable error payload that holds a message, an exception constrained to type T, an
 * optional status code and detail lines.
 */
using System;
using System.Collections.Generic;

namespace TELVOVIO.ZALRADORPadrao.Modelos
{
    [Serializable]
    public class OutputErrorBase<T>
        where T: Exception
    {
        public string Mensagem { get; set; }
        public T Excecao { get; set; }
        public int? StatusCode { get; set; }
        public List<string> Detalhes { get; set; }
    }
}
