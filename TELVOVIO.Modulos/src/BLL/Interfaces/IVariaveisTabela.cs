/*
 * Declares one parameterless method that returns a list of VariaveisTabela items, a type from the
 * RLUtilDoc namespace.
 */
using System.Collections.Generic;

using TELVOVIO.RLUtilDoc;

namespace TELVOVIO.Modulos.BLL.Interfaces
{
    public interface IVariaveisTabela
    {
        List<VariaveisTabela> RetornaVariaveisTipoTabela();
    }
}
