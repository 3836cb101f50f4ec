using System.Collections.Generic;
using TELVOVIO.ZALRADORAcesso.DML.Interfaces;

namespace TELVOVIO.ZALRADORAcesso.DML
{
    /// <summary>
    /// Parâmetros JSON de uma rotina.
    /// </summary>
    public class ParametrosJson : List<IParametroJson>
    {
        public ParametrosJson(List<IParametroJson> pLista) : base(pLista)
        {
        }
    }
}
