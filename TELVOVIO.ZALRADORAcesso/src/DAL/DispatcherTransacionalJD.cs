namespace TELVOVIO.ZALRADORAcesso.DAL
{
    using TELVOVIO.Dados;
    using static DML.TiposAcesso;

    /// <summary>
    /// Classe que controla o uso da transação.
    /// </summary>
    internal class DispatcherTransacionalJD : DispatcherBaseJD
    {
        #region Construtor
        /// <summary>
        /// TipoProdutoAcesso must be set before NomeUDLSistema is read, otherwise the connection
        /// would open on the default product database.
        /// </summary>
        public DispatcherTransacionalJD(TipoProduto pTipoAcessoProduto)
        {
            this.TipoProdutoAcesso = pTipoAcessoProduto;
            DALDados = FactoryDados.CreateDALDados(NomeUDLSistema);
        }
        #endregion

        #region Metodos
        /// <summary>
        /// Adiciona um objeto do tipo dispatcher que irá utilizar o objeto DALDados existente.
        /// </summary>
        /// <param name="pDsp">Objeto a ser utilizado.</param>
        public void AddDispatcher(IDispatcherBase pDsp)
        {
            // Must be called before the dispatcher first reads AcessoTabelasJD, because that
            // access object is cached with whatever DALDados was set then.
            pDsp.DALDados = DALDados;
        }

        /// <summary>
        /// Iniciar a transação
        /// </summary>
        public void BeginTrans()
        {
            // Only dispatchers added through AddDispatcher take part; others open their own
            // connection and are not rolled back.
            this.DALDados.BeginTrans();
        }

        /// <summary>
        /// Comitar e encerrar a transação
        /// </summary>
        public void Commit()
        {
            this.DALDados.Commit();
        }

        /// <summary>
        /// Descartar as alterações realizada durante a transação.
        /// </summary>
        public void Rollback()
        {
            this.DALDados.Rollback();
        }

        #endregion
    }
}
