/*
 * Serializable error output with a message, stack trace and detail list; Detalhes starts null, not
 * empty.
 */
using System;
using System.Collections.Generic;

namespace TELVOVIO.ZALRADORPadrao.Modelos
{
    [Serializable]
    public class OutputErrorBase
    {
        public string Mensagem { get; set; }
        public List<string> Detalhes { get; set; }
        public string StackTrace { get; set; }
    }
}
