using TELVOVIO.ZALRADORAcesso.DAL;
using TELVOVIO.ZALRADORAcesso.DML;
using static TELVOVIO.ZALRADORAcesso.DML.TiposAcesso;

namespace TELVOVIO.ZALRADORAcesso.BLL
{
    /// <summary>
    ///     Classe de Manipulação da tabela de Sistemas
    /// </summary>
    public class BoSistemas
    {
        /// <summary>
        /// The product type selects which data set the dispatcher reads.
        /// </summary>
        private TipoProduto _tipoAcessoProduto;

        public BoSistemas(TipoProduto pTipoAcessoProduto) => 
            _tipoAcessoProduto = pTipoAcessoProduto;

        /// <summary>
        ///     Retorna os sistemas disponíveis para aquela conexão.
        /// </summary>
        /// <returns>Sistemas</returns>
        public Sistemas ConsultarSistemasDisponiveis()
        {
            // A new dispatcher is created per call, so the result reflects the current data.
            var myDispatcherSistemas = new DispatcherSistemas(_tipoAcessoProduto);
            return myDispatcherSistemas.ConsultarSistemasDisponiveis();
        }
    }
}
