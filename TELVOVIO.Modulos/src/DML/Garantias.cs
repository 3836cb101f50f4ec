/*
 * Serializable list of Garantia; the second constructor copies the given list's items.
 */
using System;
using System.Collections.Generic;

namespace TELVOVIO.Modulos.DML
{
    [Serializable]
    public class Garantias : List<Garantia>
    {
        public Garantias()
        {  
        }

        public Garantias( List<Garantia> pList)
            :base(pList)
        {
        }
    }
}
