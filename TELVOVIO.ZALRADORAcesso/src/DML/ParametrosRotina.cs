/*
 * A named List of IParametroRotina, created by copying another list.
 */
using System.Collections.Generic;
using TELVOVIO.ZALRADORAcesso.DML.Interfaces;

namespace TELVOVIO.ZALRADORAcesso.DML
{
    /// <summary>
    /// Parâmetros de uma rotina.
    /// </summary>
    public class ParametrosRotina : List<IParametroRotina>
    {
        /// <summary>
        /// Copies the items, so later changes to pLista don't reach this list.
        /// </summary>
        public ParametrosRotina(List<IParametroRotina> pLista) : base(pLista)
        {
        }
    }
}
