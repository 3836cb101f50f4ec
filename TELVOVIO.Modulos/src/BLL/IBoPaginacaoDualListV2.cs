#if NovaFramework
using System.Collections.Specialized;

namespace TELVOVIO.Modulos.BLL
{
    public interface IBoPaginacaoDualListV2 : IBoPaginacaoDualList
    {
        StringDictionary ObterDisponiveis(
            int pSistema,
            StringDictionary pFiltro,
            string pCampoOrdenacao,
            string pIdSessao,
            int maximumRows,
            int startRowIndex);

        StringDictionary ObterSelecionados(
            int pSistema,
            StringDictionary pFiltro);

        int ObterQtdDisponiveis(
            int pSistema,
            StringDictionary pFiltro,
            string pIdSessao);
    }
}
#endif
