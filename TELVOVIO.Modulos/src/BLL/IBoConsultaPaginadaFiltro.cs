#if NovaFramework
using System.Collections.Generic;

namespace TELVOVIO.Modulos.BLL
{
    public interface IBoConsultaPaginadaFiltro : IBoConsultaPaginadaBase
    {
        int ObterQtdeListaPaginada(
            string pConteudo,
            string pCampoPesquisa,
            Dictionary<string, string> pFiltro);

        List<object> ObterListaPaginada(
            string pConteudo,
            string pCampoPesquisa,
            Dictionary<string, string> pFiltro,
            int maximumRows,
            int startRowIndex);

        bool VerificaExistenciaRegistro(
            object pConteudo,
            Dictionary<string, string> pFiltro,
            out string pDescricao);
    }
}
#endif
