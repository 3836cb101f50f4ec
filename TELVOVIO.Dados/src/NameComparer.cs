/*
 * Orders Procedure objects by their Nome values, as an IComparer<Procedure>.
 */
using System;
using System.Collections.Generic;

namespace TELVOVIO.Dados
{
    public class NameComparer : IComparer<Procedure>
    {
        public int Compare(Procedure x, Procedure y)
        {
            // Ordering follows the CompareTo rules of Nome's own type.
            return x.Nome.CompareTo(y.Nome);
        }
    }
}
