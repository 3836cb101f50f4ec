/*
 * A named list of IPAcesso rows that adds no members of its own.
 */
using System.Collections.Generic;

namespace TELVOVIO.ZALRADORAcesso.DML
{
    public class IPsAcesso : List<IPAcesso>
    {
    }
}
