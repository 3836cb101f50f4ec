using TELVOVIO.ZALRADORAcesso.DAL;
using TELVOVIO.ZALRADORAcesso.DML;
using static TELVOVIO.ZALRADORAcesso.DML.TiposAcesso;

namespace TELVOVIO.ZALRADORAcesso.BLL
{
    /// <summary>
    ///     Manipulação da tabela que possui os parâmetros do ZALRADORAcesso
    /// </summary>
    public class BoParametrosAcesso
    {
        private readonly TipoProduto _tipoAcessoProduto;

        /// <summary>
        /// Construtor
        /// </summary>
        public BoParametrosAcesso(TipoProduto pTipoAcessoProduto) => 
            _tipoAcessoProduto = pTipoAcessoProduto;

        /// <summary>
        ///     Consultar os parametros do ZALRADORAcesso
        /// </summary>
        public ParametrosAcesso? Consultar()
        {
            var myDispatcher = new DispatcherParametrosAcesso(_tipoAcessoProduto);
            return myDispatcher.Consultar();
        }

        /// <summary>
        ///     Atualiza os parametros do ZALRADORAcesso
        /// </summary>
        public void Atualizar(ParametrosAcesso pParametros)
        {
            var myDispatcher = new DispatcherParametrosAcesso(_tipoAcessoProduto);
            myDispatcher.Atualizar(pParametros);
        }
    }
}
