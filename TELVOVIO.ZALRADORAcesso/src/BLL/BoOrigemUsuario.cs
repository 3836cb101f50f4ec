using System.Collections.Generic;
using TELVOVIO.ZALRADORAcesso.DAL;
using TELVOVIO.ZALRADORAcesso.DML;
using TELVOVIO.ZALRADORAcesso.DML.TiposAcesso;

namespace TELVOVIO.ZALRADORAcesso.BLL
{
    /// <summary>
    ///     Manipulação das origens dos usuários
    /// </summary>
    public class BoOrigemUsuario
    {
        /// <summary>
        /// The product type selects which dispatcher data set every query uses.
        /// </summary>
        private TipoProduto _tipoAcessoProduto;

        public BoOrigemUsuario(TipoProduto pTipoAcessoProduto) => 
            _tipoAcessoProduto = pTipoAcessoProduto;

        /// <summary>
        ///     Consulta as origens do usuário
        /// </summary>
        public OrigemUsuario ConsultarOrigens_Usuario(string pLogin)
        {
            // Each call creates its own dispatcher; no dispatcher is kept between calls.
            var myDispatcher = new DispatcherOrigemUsuario(_tipoAcessoProduto);
            return myDispatcher.ConsultarOrigens_Usuario(pLogin);
        }

        /// <summary>
        ///     Consulta as origens do usuário pelo tipo de origem e situação
        /// </summary>
        public List<Origem> ConsultarOrigens_Usuario(TipoOrigem pTipoOrigemRetorno, string pLogin, TipoSituacao pTipoSituacao)
        {
            var myDispatcher = new DispatcherOrigemUsuario(_tipoAcessoProduto);
            return myDispatcher.ConsultarOrigens_Usuario(pTipoOrigemRetorno, pLogin, pTipoSituacao);
        }

        /// <summary>
        ///     Consulta os usuários vinculados à promotora
        /// </summary>
        public Usuarios ConsultarUsuariosPromotora(int pCodigoPromotora, TipoOrigem pTipoOrigemRetorno)
        {
            var myDispatcher = new DispatcherOrigemUsuario(_tipoAcessoProduto);
            return myDispatcher.ConsultarUsuariosPromotora(pCodigoPromotora, pTipoOrigemRetorno);
        }

        /// <summary>
        ///     Exclui as origens do usuário
        /// </summary>
        public void ExcluirOrigemUsuario(int pCodigoUsuario)
        {
            // Removes the origins by the numeric user code, not by login.
            var myDispatcher = new DispatcherOrigemUsuario(_tipoAcessoProduto);
            myDispatcher.ExcluirOrigemUsuario(pCodigoUsuario);
        }
    }
}
