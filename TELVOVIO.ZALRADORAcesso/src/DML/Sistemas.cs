/*
 * A named list of Sistema rows that adds no members of its own.
 */
using System.Collections.Generic;

namespace TELVOVIO.ZALRADORAcesso.DML
{
    public class Sistemas : List<Sistema>
    {
    }
}
