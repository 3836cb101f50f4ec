#if NovaFramework
using System.Collections.Generic;
using TELVOVIO.Modulos.DML;

namespace TELVOVIO.Modulos.BLL
{
    public interface IBoFiltroGenerico
    {
        /// <summary> Atualiza a parametrização de um filtro. </summary>
        /// <param name="pCodigoFiltro">Código do filtro parametrizado</param>
        /// <param name="pFiltros">TipoFiltro (Ex.: Exercício), lista de códigos selecionados.</param>
        /// <param name="pStatus">Filtro está "Em Uso" ou "Pesquisado" (ao contrário do Filtro de Origem)</param>
        /// <param name="pRotina">Rotina solicitante</param>
        /// <param name="pUsuario">Usuário que efetua a parametrização</param>
        void AtualizarFiltro(
            int pCodigoFiltro,
            Dictionary<FiltroGenerico.TipoFiltro, List<int>> pFiltros,
            FiltroGenerico.StatusRegistro pStatus,
            string pRotina,
            Usuario pUsuario);

        void AtualizarFiltro(
            int pCodigoFiltro,
            FiltroGenerico.TipoFiltro pTipoFiltro,
            List<int> pCodigos,
            FiltroGenerico.StatusRegistro pStatus,
            string pRotina,
            Usuario pUsuario);

        /// <summary>
        /// Retorna a relação de códigos dos produtos escolhidos em um determinado filtro.
        /// </summary>
        /// <param name="pCodigoFiltro">Código do filtro parametrizado</param>
        /// <returns></returns>
        Dictionary<FiltroGenerico.TipoFiltro, List<int>> BuscarFiltro(int pCodigoFiltro);

        /// <summary>
        /// Retorna a relação de códigos dos produtos escolhidos em um determinado filtro.
        /// </summary>
        /// <param name="pCodigoFiltro">Código do filtro parametrizado</param>
        /// <returns></returns>
        List<int> BuscarFiltro(
            FiltroGenerico.TipoFiltro pTipoFiltro,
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
        Dictionary<FiltroGenerico.TipoFiltro, List<int>> BuscarFiltro(
            string pRotina,
            Usuario pUsuario,
            out int pCodigoFiltro);

        /// <summary>
        /// Cria um filtro para origens.
        /// </summary>
        /// <param name="pFiltros">TipoFiltro (Ex.: Exercício), lista de códigos selecionados.</param>
        /// <param name="pStatus">Filtro está "Em Uso" ou "Pesquisado" (ao contrário do Filtro de Origem)</param>
        /// <param name="pRotina">Rotina solicitante</param>
        /// <param name="pUsuario">Usuário que efetua a parametrização</param>
        /// <returns></returns>
        int CriarFiltro(
            Dictionary<FiltroGenerico.TipoFiltro, List<int>> pFiltros,
            FiltroGenerico.StatusRegistro pStatus,
            string pRotina,
            Usuario pUsuario);

        int CriarFiltro(
            FiltroGenerico.TipoFiltro pTipoFiltro,
            List<int> pCodigos,
            FiltroGenerico.StatusRegistro pStatus,
            string pRotina,
            Usuario pUsuario);

        void CriarFiltro(
            int pCodigoFiltro,
            FiltroGenerico.TipoFiltro pTipoFiltro,
            List<int> pCodigos,
            FiltroGenerico.StatusRegistro pStatus,
            string pRotina,
            Usuario pUsuario);

        void CriarFiltro(
            int pCodigoFiltro,
            FiltroGenerico.TipoFiltro pTipoFiltro,
            List<int> pCodigos,
            FiltroGenerico.StatusRegistro pStatus,
            string pRotina,
            Usuario pUsuario,
            bool pSomenteAtualizar);

        /// <summary>
        /// Exclui a parametrização de filtro de um usuário.
        /// </summary>
        /// <param name="pCodigoFiltro">Código do filtro parametrizado</param>
        void ExcluirFiltro(
            int pCodigoFiltro);

        void ExcluirFiltro(
            int pCodigoFiltro,
            FiltroGenerico.TipoFiltro pTipoFiltro,
            List<int> pCodigos);

        void LimparFiltros(string pRotina, Usuario pUsuario);
        void ExpurgarFiltros(string pRotina, Usuario pUsuario);
    }
}
#endif
