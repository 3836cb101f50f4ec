/*
 * One API log rule: the logger name to match and the lowest level ordinal logged.
 */
using TELVOVIO.ZALRADORPadrao.Interfaces;
using System.ComponentModel.DataAnnotations;

namespace TELVOVIO.ZALRADORPadrao.Log
{
    public class RegraLogApi : IRegraLogApi
    {
        public string Endpoint { get; set; }
        public int Nivel { get; set; }
    }
}
