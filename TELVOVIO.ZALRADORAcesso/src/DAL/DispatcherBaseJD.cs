namespace TELVOVIO.ZALRADORAcesso.DAL
{
    using Dados;
    using DML;
    using static DML.TiposAcesso;
    using System;

    /// <summary>
    /// Classe base para os dispatcher.
    /// </summary>
    internal abstract class DispatcherBaseJD : IDispatcherBase
    {
        #region Variaveis

        /// <summary>
        /// Left null unless a DispatcherTransacionalJD assigns its connection through
        /// AddDispatcher.
        /// </summary>
        private IDALDados fDALDados;
        /// <summary>
        /// Created on first use by RetornaAcesso and reused afterwards, so later changes to
        /// DALDados, TipoProdutoAcesso or CodigoInstalacao do not reach it.
        /// </summary>
        private BaseTabelas acessoTabela;
        private String codInstalacao;

        #endregion

        #region Propriedades

        #region Codigo de Instalacao

        /// <summary>
        /// Codigo de instalacao do cliente.
        /// </summary>
        internal String CodigoInstalacao
        {
            get { return this.codInstalacao; }
            set { this.codInstalacao = value; }
        }
        #endregion

        #region Tipo Produto de Acesso

        /// <summary>
        /// Tipo do produto de acesso.
        /// </summary>
        TipoProduto _tipoProdutoAcesso;
        internal TipoProduto TipoProdutoAcesso
        {
            get { return _tipoProdutoAcesso; }
            set { _tipoProdutoAcesso = value; }
        }
        #endregion

        /// <summary>
        /// Atributo DALDados que irá receber a conexão aberta por um dispatcher transacional.
        /// </summary>
        public IDALDados DALDados
        {
            get { return this.fDALDados; }
            set { this.fDALDados = value; }
        }

        /// <summary>
        /// Tratar a conversão de valores nulos.
        /// </summary>
        /// <param name="obj">Valor a ser tratado.</param>
        /// <returns>Valor convertido.</returns>
        public object TratarValoresNulos(object obj)
        {
            // Null becomes DBNull.Value because database parameters do not accept a CLR null as an
            // SQL NULL.
            if (obj == null)
                return DBNull.Value;
            else
                return obj;
        }

        #endregion

        #region Sem Parametros
        /// <summary>
        /// Retorna o nome da UDL de acordo com o tipo de produto de acesso.
        /// </summary>
        /// <value>Nome da UDL.</value>
        internal String NomeUDLSistema
        {
            get
            {
                // Any product other than CartaoConsignado and FinanciamentoVeiculos, including the
                // default value, falls back to the BPOACECONSIG access database.
                if (this.TipoProdutoAcesso == TipoProduto.CartaoConsignado)
                    return "BPOACECARTAO";
                else if (this.TipoProdutoAcesso == TipoProduto.FinanciamentoVeiculos)
                    return "BPOACEVEIC";
                else
                    return "BPOACECONSIG";
            }
        }

        /// <summary>
        /// Retorna o objeto de tabela do sistema TELVOVIO.
        /// </summary>
        internal BaseTabelas AcessoTabelasJD
        {
            get { return RetornaAcesso(NomeUDLSistema); }
        }

        /// <summary>
        /// Verificar se o acesso a tabela existe, caso contrário cria-o.
        /// </summary>
        /// <param name="pAmbiente">Nome da UDL do ambiente.</param>
        /// <returns> Retorna o acesso a tabela.</returns>
        private BaseTabelas RetornaAcesso(String pAmbiente)
        {
            // When an installation code is set it takes precedence and the empty-name check below
            // is skipped.
            if (acessoTabela == null)
            {
                if (!String.IsNullOrEmpty(this.codInstalacao))
                    acessoTabela = new BaseTabelas(this.DALDados, pAmbiente, this.codInstalacao);
                else
                {
                    // Compared with String.Empty only, so a null name reaches BaseTabelas
                    // unchecked; NomeUDLSistema never returns either.
                    if (pAmbiente == String.Empty)
                        throw new Exception("Acesso não definido! Favor contatar o administrador do sistema!");
                    else
                        acessoTabela = new BaseTabelas(this.DALDados, pAmbiente);
                }
            }

            return acessoTabela;
        }
        #endregion

        #region Construtores

        /// <summary>
        /// Construtor default da classe.
        /// </summary>
        internal DispatcherBaseJD() { }

        /// <summary>
        /// Construtor parametrizado da classe com codigo de instalacao.
        /// </summary>
        /// <param name="pCodInstalacao">Codigo de instalacao do sistema</param>
        internal DispatcherBaseJD(String pCodInstalacao)
        {
            codInstalacao = pCodInstalacao;
        }

        #endregion
    }
}
