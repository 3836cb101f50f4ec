using System;
using System.Collections.Generic;

namespace TELVOVIO.Modulos.DML
{
    /// <summary>
    /// Settings for a lookup window: its filters, grid columns and default sort. Both constructors
    /// leave Filtros and Colunas non-null.
    /// </summary>
    public class ParametrizacaoAjudaPesquisa
    {
        #region Enums

        /// <summary>Enumerador que contém quais tipos de coluna serão colocados na grid da LOOK UP</summary>
        public enum ColumnTypes
        {
            /// <summary>Tipo texto</summary>
            [System.ComponentModel.Description("Texto")]
            Text,
            /// <summary>Tipo monetário</summary>
            [System.ComponentModel.Description("Monetário")]
            Money,
            /// <summary>Tipo taxa</summary>
            [System.ComponentModel.Description("Taxa")]
            Rate,
            /// <summary>Tipo data</summary>
            [System.ComponentModel.Description("Data")]
            Date
        }

        /// <summary>Ordenação da consulta do Look up</summary>
        public enum OrderByTypes
        {
            /// <summary>Ordem crescente</summary>
            [System.ComponentModel.Description("Ascendente")]
            ASC,
            /// <summary>Ordem decrescente</summary>
            [System.ComponentModel.Description("Descendente")]
            DESC
        }

        #endregion

        /// <summary>
        /// These defaults mirror the optional-parameter defaults of the other constructor. An empty
        /// OrdenacaoPadrao means no default sort column is named.
        /// </summary>
        public ParametrizacaoAjudaPesquisa() 
        {
            this.TituloDaJanela = "Pesquisa";
            this.LarguraDaJanela = 700;

            this.TituloDoControleTipoDoFiltro = "Pesquisar por";
            this.LarguraDoControleTipoDoFiltro = 140;
            this.LarguraDoControleConteudoDoFiltro = 450;

            this.OrdenacaoPadrao = string.Empty;
            this.TipoOrdenacaoPadrao = OrderByTypes.ASC;;

            this.Filtros = new List<Filtro>();
            this.Colunas = new List<Coluna>();
        }

        /// <summary>
        /// A null list argument is replaced by a new empty list. A non-null list is kept as the
        /// same instance, so later changes by the caller show here.
        /// </summary>
        public ParametrizacaoAjudaPesquisa(string pTituloDaJanela = "Pesquisa",
            int pLarguraDaJanela = 700,
            string pTituloDoControleTipoDoFiltro = "Pesquisar por",
            int pLarguraDoControleTipoDoFiltro = 140,
            int pLarguraDoControleConteudoDoFiltro = 450,
            string pOrdenacaoPadrao = "",
            OrderByTypes pTipoOrdenacaoPadrao = OrderByTypes.ASC,
            List<Filtro> pFiltros = null,
            List<Coluna> pColunas = null)
        {
            this.TituloDaJanela = pTituloDaJanela;
            this.LarguraDaJanela = pLarguraDaJanela;

            this.TituloDoControleTipoDoFiltro = pTituloDoControleTipoDoFiltro;
            this.LarguraDoControleTipoDoFiltro = pLarguraDoControleTipoDoFiltro;
            this.LarguraDoControleConteudoDoFiltro = pLarguraDoControleConteudoDoFiltro;

            this.OrdenacaoPadrao = pOrdenacaoPadrao;
            this.TipoOrdenacaoPadrao = pTipoOrdenacaoPadrao;

      // Without these null checks, code that iterates Filtros or Colunas would fail on a lookup
      // built without lists.
      this.Filtros = (pFiltros == null) ? new List<Filtro>() : pFiltros;
      this.Colunas = (pColunas == null) ? new List<Coluna>() : pColunas;
        }

        /// <summary>Classe usada para definir os filtros a ser usados no Look up</summary>
        public class Filtro
        {

            /// <summary>
            /// Only the field name and description are required. The data type and its parameters
            /// stay null when omitted.
            /// </summary>
            public Filtro(string pNomeDoCampo, string pDescricao, ParametrizacaoPesquisa.DataTypes? pTipoDeDados = null, object pParametrosDoTipoDeDados = null)
            {
                NomeDoCampo = pNomeDoCampo;
                Descricao = pDescricao;

                TipoDeDados = pTipoDeDados;
                ParametrosDoTipoDeDados = pParametrosDoTipoDeDados;
            }

            /// <summary>Nome do campo no qual deseja acrescentar no LOOK UP</summary>
            public string NomeDoCampo { get; set; }

            /// <summary>Descrição do traduzida do campo</summary>
            public string Descricao { get; set; }

            /// <summary>Tipo de dado do código a ser pesquisado</summary>
            public ParametrizacaoPesquisa.DataTypes? TipoDeDados { get; set; }

            /// <summary>Parâmetros do tipo de dado do código a ser pesquisado. Deve ser uma entidade da classe Dados.ParametrosTypes</summary>
            public object ParametrosDoTipoDeDados { get; set; }


        }

        /// <summary>Classe usada para auxiliar a ordenação dos valores a ser usados no Look up</summary>
        public class Coluna
        {
            /// <summary>
            /// Sorting by the column is off by default, and the column type defaults to Text.
            /// </summary>
            public Coluna(string pNomeDoCampo, string pDescricao, int pLargura, bool pPermitirOrdenacao = false, ColumnTypes pTipoDeDados = ColumnTypes.Text)
            {
                NomeDoCampo = pNomeDoCampo;
                Descricao = pDescricao;
                Largura = pLargura;
                PermitirOrdenacao = pPermitirOrdenacao;
                TipoDeDados = pTipoDeDados;
            }

            /// <summary>Nome do campo no qual deseja acrescentar no LOOK UP</summary>
            public string NomeDoCampo { get; set; }

            /// <summary>Descrição do traduzida do campo</summary>
            public string Descricao { get; set; }

            /// <summary>Tamanho da coluna</summary>
            public int Largura { get; set; }

            /// <summary>Booleano indicando se pode ordenar pela coluna no Look up</summary>
            public bool PermitirOrdenacao { get; set; }

            /// <summary>Indica qual tipo de coluna será usado</summary>
            public ColumnTypes TipoDeDados { get; set; }
        }

        #region Propriedades

        /// <summary>Título da janela do Look up</summary>
        public string TituloDaJanela { get; set; }

        /// <summary>Largura da janela</summary>
        public int LarguraDaJanela { get; set; }

        #region Filtro

        /// <summary>Título do controle do tipo do filtro</summary>
        public string TituloDoControleTipoDoFiltro { get; set; }

        /// <summary>Largura do controle do tipo do filtro</summary>
        public int LarguraDoControleTipoDoFiltro { get; set; }
        
        /// <summary>Largura do controle do conteúdo do filtro</summary>
        public int LarguraDoControleConteudoDoFiltro { get; set; }
        #endregion

        #region Ordenação

        /// <summary>Coluna usada para ordenar a consulta no Look up</summary>
        public string OrdenacaoPadrao { get; set; }

        /// <summary>Tipo de ordenação padrão</summary>
        public OrderByTypes TipoOrdenacaoPadrao { get; set; }
        #endregion

        /// <summary>Lista que contém os filtros disponibilizados</summary>
        public List<Filtro> Filtros { get; set; }

        /// <summary>Lista que contém a definição das colunas da Grid do Look up</summary>
        public List<Coluna> Colunas { get; set; }

        /// <summary>Tipo dos itens da ListaRetorno</summary>
        public Type TipoDosItensDaListaRetorno { get; set; }
        #endregion
    }
}
