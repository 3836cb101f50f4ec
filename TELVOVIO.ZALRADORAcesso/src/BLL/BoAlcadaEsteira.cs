using System;
using System.Collections.Generic;

namespace TELVOVIO.ZALRADORAcesso.BLL
{
    using DAL;
    using DML;
    using TELVOVIO.ZALRADORAcesso.DML.TiposAcesso;

    /// <summary>
    /// Classe responsável pelas regras de negócios da alçada de esteira.
    /// </summary>
    public class BoAlcadaEsteira
    {
        #region Atributos

        private TipoProduto _tipoAcessoProduto;


        #endregion

        #region Metodos
        #region Metodos Publicos
        /// <summary>
        /// Construtor
        /// </summary>
        public BoAlcadaEsteira(TipoProduto pTipoAcessoProduto)
        {
            _tipoAcessoProduto = pTipoAcessoProduto;
        }

        /// <summary>
        /// Incluir uma alçada de esteira.
        /// </summary>
        /// <param name="pNomeAlcada">Nome da alçada.</param>
        /// <param name="pTipoCalculoAlcada">Tipo do cálculo da alçada.</param>
        /// <param name="pValorAlcada">Valor da alçada</param>
        /// <param name="pFases">Fases da alçada de esteira.</param>
        /// <param name="pTipoAcessoAlcada">Tipo de acesso</param>
        /// <param name="pCodigoUsuario">Código do usuário a realizar a ação.</param>
        /// <returns>Código de identificação da alçada.</returns>
        public Int32 IncluirAlcadaEsteira(String pNomeAlcada, TipoCalculoAlcada pTipoCalculoAlcada, Double pValorAlcada,
            List<String> pFases, TipoAcessoUsuario pTipoAcessoAlcada, Int32 pCodigoUsuario)
        {
            // Each call builds a new dispatcher, so every operation uses its own connection and no
            // transaction.
            DispatcherAlcadaEsteira dsp = new DispatcherAlcadaEsteira(_tipoAcessoProduto);
            string strFases = string.Empty;            
            // Blank or whitespace-only phases are dropped and each kept phase ends with ';', e.g.
            // {"A", " ", "B"} gives "A;B;". An empty list gives an empty string and a null list
            // throws.
            foreach (var str in pFases)
            {
                if (!string.IsNullOrWhiteSpace(str))
                {
                    strFases = strFases + str + ";";
                }
            }
            return dsp.IncluirAlcadaEsteira(pNomeAlcada, pTipoCalculoAlcada, pValorAlcada, strFases, pTipoAcessoAlcada, pCodigoUsuario);
        }

        /// <summary>
        /// Alterar uma alçada de esteira.
        /// </summary>
        /// <param name="pCodigoAlcada">Código da alçada.</param>
        /// <param name="pNomeAlcada">Nome da alçada.</param>
        /// <param name="pTipoCalculoAlcada">Tipo do cálculo da alçada.</param>
        /// <param name="pValorAlcada">Valor da alçada</param>
        /// <param name="pFases">Fases da alçada de esteira.</param>
        /// <param name="pTipoAcessoAlcada">Tipo de acesso da alçada.</param>
        /// <param name="pCodigoUsuario">Código do usuário a realizar a ação.</param>
        public void AlterarAlcadaEsteira(Int32 pCodigoAlcada, String pNomeAlcada, TipoCalculoAlcada pTipoCalculoAlcada, Double pValorAlcada,
            List<String> pFases, TipoAcessoUsuario pTipoAcessoAlcada, Int32 pCodigoUsuario)
        {
            // Fases are joined exactly as in IncluirAlcadaEsteira so both store the same format.
            DispatcherAlcadaEsteira dsp = new DispatcherAlcadaEsteira(_tipoAcessoProduto);
            string strFases = string.Empty;
            foreach (var str in pFases)
            {
                if (!string.IsNullOrWhiteSpace(str))
                {
                    strFases = strFases + str + ";";
                }
            }
            dsp.AlterarAlcadaEsteira(pCodigoAlcada, pNomeAlcada, pTipoCalculoAlcada, pValorAlcada, strFases, pTipoAcessoAlcada, pCodigoUsuario);
        }

        /// <summary>
        /// Consultar uma alçada através do código.
        /// </summary>
        /// <param name="pCodigoAlcada">Código da alçada.</param>
        /// <returns>Dados da alçada.</returns>
        public AlcadaEsteira ConsultarAlcada(Int32 pCodigoAlcada)
        {
            DispatcherAlcadaEsteira dsp = new DispatcherAlcadaEsteira(_tipoAcessoProduto);
            return dsp.ConsultarAlcada(pCodigoAlcada);
        }
        /// <summary>
        /// Consultar lista de alçadas.
        /// </summary>
        /// <param name="pTipoAcessoUsuario">Tipo de acesso do usuario a ser consultado</param>
        /// <returns>Lista de alçadas.</returns>
        public AlcadasEsteira ConsultarListaAlcadas(TipoAcessoUsuario pTipoAcessoUsuario)
        {
            DispatcherAlcadaEsteira dal = new DispatcherAlcadaEsteira(_tipoAcessoProduto);
            return dal.ConsultarListaAlcadas(pTipoAcessoUsuario);
        }

        /// <summary>
        /// Consultar lista paginada de alçadas por nome da alçada.
        /// </summary>
        /// <param name="pNomeAlcada">Nome da alçada.</param>
        /// <param name="pStartRow">Registro inicial.</param>
        /// <param name="pMaxRows">Registro final.</param>
        /// <returns>Lista de alçadas.</returns>
        public AlcadasEsteira ConsultarAlcadas_ListaPaginada(String pNomeAlcada, Int32 pStartRow, Int32 pMaxRows)
        {
            // pStartRow and pMaxRows are passed unchanged; their meaning is decided by the
            // dispatcher.
            DispatcherAlcadaEsteira dal = new DispatcherAlcadaEsteira(_tipoAcessoProduto);
            return dal.ConsultarAlcadas_ListaPaginada(pNomeAlcada, pStartRow, pMaxRows);
        }

        /// <summary>
        /// Consultar a quantidade de registros na lista paginada
        /// </summary>
        /// <param name="pNomeAlcada">Nome da alçada.</param>
        /// <returns>Quantidade de registros</returns>
        public Int32 ConsultarAlcadas_QtdListaPaginada(String pNomeAlcada)
        {
            DispatcherAlcadaEsteira dal = new DispatcherAlcadaEsteira(_tipoAcessoProduto);
            return dal.ConsultarAlcadas_QtdListaPaginada(pNomeAlcada);
        }

        #endregion
        #endregion
    }
}
