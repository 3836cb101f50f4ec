#if NovaFramework
using System.Collections.Generic;

namespace TELVOVIO.Modulos.BLL
{
    public interface IBoConsultaPaginadaMascara : IBoConsultaPaginadaBase
    {
        new void ObterFiltrosParaPesquisa(
            out List<string> pNomeCampos,
            out List<string> pNomeCamposGrid,
            out List<string> pDescricaoCampos,
            out List<object> pTipoCampos,
            out List<string> pFormatacaoCampos,
            out List<string> pDescricaoCamposFiltro);
    }
}
#endif
