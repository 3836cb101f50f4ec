/*
 * Read-only view of one logged webhook call, including its request id, proposal number, endpoint,
 * date and body.
 */
using System;

namespace TELVOVIO.ZALRADORPadrao.Interfaces
{
    public interface ILogWebHookModel
    {
        int IDRequisicao { get; }

        int NumeroProposta { get; }

        string EndPoint { get; }

        DateTime DataRequisicao { get; }

        string Body { get; }
    }
}
