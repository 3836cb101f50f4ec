#if NovaFramework
using System;
using System.Collections.Generic;

namespace TELVOVIO.Modulos.BLL
{
    public interface IBoConsultaPaginadaBase
    {
        string ObterDescricao(TipoDescricao pTipoDescricao);
        void ObterFiltrosParaPesquisa(
            out List<string> pNomeCampos,
            out List<string> pNomeCamposGrid,
            out List<string> pDescricaoCampos,
            out List<Type> pTipoCampos,
            out List<string> pFormatacaoCampos,
            out List<string> pDescricaoCamposFiltro);
        bool PermiteAlteracao(object pConteudo);
        bool PermiteExclusao(object pConteudo);
    }
}
#endif
