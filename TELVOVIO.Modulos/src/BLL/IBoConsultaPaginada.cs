#if NovaFramework
using System.Collections.Generic;

namespace TELVOVIO.Modulos.BLL
{
    public interface IBoConsultaPaginada : IBoConsultaPaginadaBase
    {
        int ObterQtdeListaPaginada(string pConteudo, string pCampoPesquisa);

        List<object> ObterListaPaginada(
            string pConteudo,
            string pCampoPesquisa,
            int maximumRows,
            int startRowIndex);

        bool VerificaExistenciaRegistro(
            object pConteudo,
            out string pDescricao);
    }
}
#endif
