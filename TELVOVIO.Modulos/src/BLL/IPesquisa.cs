#if NovaFramework
using System.Collections.Generic;
using TELVOVIO.Modulos.DML;

namespace TELVOVIO.Modulos.BLL
{
    public interface IPesquisa
    {
        ParametrizacaoPesquisa ObterParametrizacaoPesquisa();
        ParametrizacaoAjudaPesquisa ObterParametrizacaoAjudaPesquisa();
        bool VerificarExistenciaDeRegistro(object pChavePesquisa, Dictionary<string, string> pFiltrosAdicionais, out string pOutput);
        bool VerificarPermissaoParaAlteracao(object pChavePesquisa, Dictionary<string, string> pFiltrosAdicionais, out string pOutput);
        bool VerificarPermissaoParaExclusao(object pChavePesquisa, Dictionary<string, string> pFiltrosAdicionais, out string pOutput);
        bool ExcluirRegistro(object pChavePesquisa, Dictionary<string, string> pFiltrosAdicionais, out string pOutput);
        List<object> ObterRegistrosPor(string tipoDoFiltro, string conteudoDoFiltro, Dictionary<string, string> pFiltrosAdicionais, int pIndiceInicial, int pQtdeRegistrosPorPagina, string pOrdenacao, ParametrizacaoAjudaPesquisa.OrderByTypes? pTipoOrdenacao, out int pQtdeTotalDeRegistros);
    }
}
#endif
