#if NovaFramework
using System.Collections.Generic;
using TELVOVIO.Modulos.DML;

namespace TELVOVIO.Modulos.BLL
{
    public interface IBoFiltroOrigem
    {
        /// <summary> Atualiza a parametrização de um filtro de origens. </summary>
        /// <param name="pCodigoFiltro">Código do filtro parametrizado</param>
        /// <param name="pFiltros">Tipo de Origem (Ex.: Produto, Unidade de Negócio), lista de códigos selecionados.</param>
        /// <param name="pStatus">Filtro está "Em Uso" ou "Pesquisado" (ao contrário do Filtro de Origem)</param>
        /// <param name="pRotina">Rotina solicitante</param>
        /// <param name="pUsuario">Usuário que efetua a parametrização</param>
        void AtualizarFiltro(
            int pCodigoFiltro,
            Dictionary<TiposOrigem, List<int>> pFiltros,
            FiltroOrigem.StatusRegistro pStatus,
            string pRotina,
            Usuario pUsuario);

        void AtualizarFiltro(
            int pCodigoFiltro,
            TiposOrigem pTipoOrigem,
            List<int> pCodigos,
            FiltroOrigem.StatusRegistro pStatus,
            string pRotina,
            Usuario pUsuario);

        /// <summary>
        /// Retorna a relação de códigos dos produtos escolhidos em um determinado filtro.
        /// </summary>
        /// <param name="pCodigoFiltro">Código do filtro parametrizado</param>
        /// <returns></returns>
        Dictionary<TiposOrigem, List<int>> BuscarFiltro(int pCodigoFiltro);

        /// <summary>
        /// Retorna a relação de códigos dos produtos escolhidos em um determinado filtro.
        /// </summary>
        /// <param name="pCodigoFiltro">Código do filtro parametrizado</param>
        /// <returns></returns>
        List<int> BuscarFiltro(
            TiposOrigem pTipoOrigem,
            int pCodigoFiltro);

        /// <summary>
        /// Retorna a relação de códigos dos produtos escolhidos em um determinado filtro em uso.
        /// Se não houver, cria um novo filtro. Se houver mais de um, o sistema exclui os filtros extras automaticamente.
        /// Se estiver em uso auxiliar, retorna o filtro utilizando e lança erro informando sobre o problema.
        /// </summary>
        /// <param name="pRotina">Rotina solicitante</param>
        /// <param name="pUsuario">Usuário que efetua a parametrização</param>
        /// <param name="pCodigoFiltro">Código do filtro parametrizado</param>
        /// <returns></returns>
        Dictionary<TiposOrigem, List<int>> BuscarFiltro(
            string pRotina,
            Usuario pUsuario,
            out int pCodigoFiltro);
        
        /// <summary>
        /// Cria um filtro para origens.
        /// </summary>
        /// <param name="pFiltros">Tipo de Origem (Ex.: Produto, Unidade de Negócio), lista de códigos selecionados.</param>
        /// <param name="pStatus">Filtro está "Em Uso" ou "Pesquisado" (ao contrário do Filtro de Origem)</param>
        /// <param name="pRotina">Rotina solicitante</param>
        /// <param name="pUsuario">Usuário que efetua a parametrização</param>
        /// <returns></returns>
        int CriarFiltro(
            Dictionary<TiposOrigem, List<int>> pFiltros,
            FiltroOrigem.StatusRegistro pStatus,
            string pRotina,
            Usuario pUsuario);

        int CriarFiltro(
            TiposOrigem pTipoOrigem,
            List<int> pCodigos,
            FiltroOrigem.StatusRegistro pStatus,
            string pRotina,
            Usuario pUsuario);

        void CriarFiltro(
            int pCodigoFiltro,
            TiposOrigem pTipoOrigem,
            List<int> pCodigos,
            FiltroOrigem.StatusRegistro pStatus,
            string pRotina,
            Usuario pUsuario);

        void CriarFiltro(
            int pCodigoFiltro,
            TiposOrigem pTipoOrigem,
            List<int> pCodigos,
            FiltroOrigem.StatusRegistro pStatus,
            string pRotina,
            Usuario pUsuario,
            bool pSomenteAtualizar);

        /// <summary>
        /// Exclui a parametrização de filtro de origens de um usuário.
        /// </summary>
        /// <param name="pCodigoFiltro">Código do filtro parametrizado</param>
        void ExcluirFiltro(
            int pCodigoFiltro);

        void ExcluirFiltro(
            int pCodigoFiltro,
            TiposOrigem pTipoOrigem,
            List<int> pCodigos);

        void LimparFiltros(string pRotina, Usuario pUsuario);
        void ExpurgarFiltros(string pRotina, Usuario pUsuario);
    }
}
#endif
