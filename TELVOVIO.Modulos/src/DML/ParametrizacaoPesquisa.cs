namespace TELVOVIO.Modulos.DML
{
    /// <summary>
    /// Settings for a search window: pixel widths, titles and the data type of the searched code.
    /// It has no members beyond these values.
    /// </summary>
    public class ParametrizacaoPesquisa
    {
        #region Enums

        /// <summary>Enumerador contendo todos os tipos de dados que podem existir</summary>
        public enum DataTypes
        {
            /// <summary>FIN - Tipo QTD</summary>
            [System.ComponentModel.Description("Tipo númerico")]
            FINumber,
            /// <summary>FIN - Tipo money</summary>
            [System.ComponentModel.Description("Tipo monetário")]
            FIMoney,
            /// <summary>FIN - Tipo data</summary>
            [System.ComponentModel.Description("Tipo data")]
            FIDate,
            /// <summary>FIN - Tipo máscara</summary>
            [System.ComponentModel.Description("Tipo máscara")]
            FIMask,
            /// <summary>FIN - Tipo porcentagem</summary>
            [System.ComponentModel.Description("Tipo porcentagem")]
            FIRate,
            /// <summary>FIN - Tipo documento</summary>
            [System.ComponentModel.Description("Tipo documento (CPF ou CNPJ)")]
            FIDocument,
            /// <summary>FIN - Tipo preencher com zeros à esquerda</summary>
            [System.ComponentModel.Description("Tipo zeros à esquerda")]
            FIZeroLeft,
            /// <summary>FIN - Tipo hora</summary>
            [System.ComponentModel.Description("Tipo hora")]
            FIHour,
            /// <summary>FIN - Tipo telefone</summary>
            [System.ComponentModel.Description("Tipo telefone")]
            FIPhone,
            /// <summary>FIN - Tipo email</summary>
            [System.ComponentModel.Description("Tipo email")]
            FIEmail
        }

        #endregion

        /// <summary>Construtor padrão</summary>
        public ParametrizacaoPesquisa()
        {
            // The parameterless constructor's widths match the optional-parameter defaults of the
            // other constructor: 500, 100 and 375. Change both together.
            this.LarguraDaJanela = 500;
            this.LarguraDoControleCodigo = 100;
            this.LarguraDoControleDescricao = 375;

            // Titles start empty rather than null. TipoDeDados and ParametrosDoTipoDeDados stay
            // null here, meaning no data type was set.
            this.TituloDaEntidadeDePesquisaSingular = string.Empty;
            this.TituloDaEntidadeDePesquisaPlural = string.Empty;
            this.TituloDoControleCodigo = string.Empty;
            this.TituloDoControleDescricao = string.Empty;
        }

        /// <summary>Construtor com passagem de parâmetros por parâmetro</summary>
        public ParametrizacaoPesquisa (string pTituloDaEntidadeDePesquisaSingular,
                                            string pTituloDaEntidadeDePesquisaPlural,
                                            DataTypes? pTipoDeDados = null,
                                            object pParametrosDoTipoDeDados = null,
                                            int pLarguraDaJanela = 500,
                                            int pLarguraDoControleCodigo = 100,
                                            int pLarguraDoControleDescricao = 375,
                                            string pTituloDoControleCodigo = "",
                                            string pTituloDoControleDescricao = "")
        {
            this.TituloDaEntidadeDePesquisaSingular = pTituloDaEntidadeDePesquisaSingular;
            this.TituloDaEntidadeDePesquisaPlural =  pTituloDaEntidadeDePesquisaPlural;

            this.TipoDeDados = pTipoDeDados;
            // This is typed as object and is never checked, so any value is accepted whether or
            // not it suits TipoDeDados.
            this.ParametrosDoTipoDeDados = pParametrosDoTipoDeDados;

            this.LarguraDaJanela = pLarguraDaJanela;
            this.LarguraDoControleCodigo = pLarguraDoControleCodigo;
            this.LarguraDoControleDescricao = pLarguraDoControleDescricao;

            this.TituloDoControleCodigo = pTituloDoControleCodigo;
            this.TituloDoControleDescricao = pTituloDoControleDescricao;
        }

        #region Propriedades

        /// <summary>Largura em pixel da Janela de Pesquisa</summary>
        public int LarguraDaJanela { get; set; }

        /// <summary>Largura em pixel do Controle para informar o código</summary>
        public int LarguraDoControleCodigo { get; set; }

        /// <summary>Largura em pixel do Controle para informar a descrição</summary>
        public int LarguraDoControleDescricao { get; set; }

        /// <summary>Tipo de dado do código a ser pesquisado</summary>
        public DataTypes? TipoDeDados { get; set; }

        /// <summary>Parâmetros do tipo de dado do código a ser pesquisado. Deve ser uma entidade da classe Dados.ParametrosTypes</summary>
        public object ParametrosDoTipoDeDados { get; set; }

        /// <summary>Ex. api; operação; etc.</summary>
        public string TituloDaEntidadeDePesquisaSingular { get; set; }

        /// <summary>Ex. apis; operações; etc.</summary>
        public string TituloDaEntidadeDePesquisaPlural { get; set; }

        /// <summary>Texto que aparecerá na janela, no lugar do { título da entidade de pesquisa }</summary>
        public string TituloDoControleCodigo { get; set; }

        /// <summary>Texto que aparecerá na janela, no lugar do { título da entidade de pesquisa } { título do controle código }</summary>
        public string TituloDoControleDescricao { get; set; }
        #endregion
    }
}
