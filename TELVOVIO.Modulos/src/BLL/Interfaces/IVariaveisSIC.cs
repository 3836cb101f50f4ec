/*
 * Declares two parameterless methods, each returning a dictionary that maps strings to strings.
 */
using System.Collections.Generic;

namespace TELVOVIO.Modulos.BLL.Interfaces
{
    public interface IVariaveisSIC
    {
        Dictionary<string, string> RetornarVariaveisDisponiveis();
        Dictionary<string, string> RetornarRelacaoPrefixoVsTabela();
    }
}
