using System;

namespace TELVOVIO.ZALRADORAcesso.BLL
{
    using DAL;
    using DML;
    using DML.TiposAcesso;

    /// <summary>
    /// Classe responsável pelas regras de negócios do extrato de transação.
    /// </summary>
    public class BoExtratoTransacao
    {
        #region Atributos
        private TipoProduto _tipoAcessoProduto;
        #endregion

        #region Construtores
        /// <summary>
        /// Construtor
        /// </summary>
        public BoExtratoTransacao(TipoProduto pTipoAcessoProduto)
        {
            _tipoAcessoProduto = pTipoAcessoProduto;
        }
        #endregion
        #region Metodos

        #region Publico

        /// <summary>
        /// Incluir um novo extrato de transação.
        /// </summary>
        /// <param name="pIP">IP do usuário que realizou as alterações.</param>
        /// <param name="pCodUsuario">Código do usuário que realizou a ação.</param>
        /// <param name="pRotinaTransacao">Rotina que foi acessada.</param>
        /// <returns>Código do extrato de transação.</returns>
        public Int32 IncluirExtratoTransacao(String pIP, Int32 pCodUsuario, RotinaTransacao pRotinaTransacao)
        {
            // Only IP, user and routine are filled here; other fields keep their defaults.
            ExtratoTransacao extratoTransacao = new ExtratoTransacao();

            extratoTransacao.IP = pIP;
            extratoTransacao.CodigoUsuario = pCodUsuario;
            extratoTransacao.Rotina = pRotinaTransacao;

            // The record is written on the product's access database chosen by the constructor's
            // TipoProduto.
            DispatcherExtratoTransacao dispatcherET = new DispatcherExtratoTransacao(_tipoAcessoProduto);
            
            return dispatcherET.IncluirExtratoTransacao(extratoTransacao);
        }

        /// <summary>
        /// Obter as informações de um extrato de transação.
        /// </summary>
        /// <param name="pID">Código de identificação do extrato de transação.</param>
        /// <returns>Dados do extrato de transação.</returns>
        public ExtratoTransacao ConsultarExtratoTransacao(Int32 pID)
        {
            // Each query opens a new dispatcher; nothing is cached between calls.
            DispatcherExtratoTransacao dispatcherET = new DispatcherExtratoTransacao(_tipoAcessoProduto);
            return dispatcherET.ConsultarExtratoTransacao(pID);
        }
        #endregion

        #endregion
    }
}
