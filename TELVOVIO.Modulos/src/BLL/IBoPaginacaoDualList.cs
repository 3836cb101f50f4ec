#if NovaFramework
using System.Collections.Specialized;

namespace TELVOVIO.Modulos.BLL
{
    public interface IBoPaginacaoDualList
    {
        int ObterTamanhoCodigo();

        string ObterDescricaoModelo();

        string ObterCampoOrdenacao(TipoOrdenacao pTipoOrdenacao);

        StringDictionary ObterDisponiveis(
            StringDictionary pFiltro,
            string pCampoOrdenacao,
            string pIdSessao,
            int maximumRows,
            int startRowIndex);

        StringDictionary ObterSelecionados(
            StringDictionary pFiltro);

        int ObterQtdDisponiveis(
            StringDictionary pFiltro,
            string pIdSessao);
    }
}
#endif
