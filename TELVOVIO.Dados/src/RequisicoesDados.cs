namespace TELVOVIO.Dados
{
    /// <summary>
    /// Lista de nomes de classes que geram datasets atraves de periodos e ambientes.
    /// </summary>
    internal class RequisicoesDados
    {
        /// <summary>
        /// Dataset que será pesquisado na tabela do BackOffice.
        /// </summary>
        /// <remarks>
        /// Retornará: BKCODBACK, BKDESCR, BKSERVER, BKDATABASE, BKACESSOBACK, BKPROPBACK, BKUSER, BKUSERBDCDC, BKSENHABDCDC.
        /// </remarks>
        public const string DataSetTBACK = "FI_SP_SelBackOfficeV4";

        /// <summary>
        /// Dataset que será pesquisado na tabela que contém as instalações.
        /// </summary>
        /// <remarks>
        /// Retornará: AMID, AMDESCR, AMRESPCAD, AMDTCAD, AMULTMANUT, AMDTMANUT.
        /// </remarks>
        public const string DataSetAmbiente = "FI_SP_SelAmbienteV2";

        /// <summary>
        /// Dataset que será pesquisado na tabela de criação de instalações.
        /// </summary>
        /// <remarks>
        /// Retornará: TALIASDESCR, AICOMPPER, AICONCILIACAO, AICOMPPERTO, AIWEBMAIL, AIWEBNMTRANSACAO, AIWEBCLIENTE, 
        /// AIWEBPERIODO, AIWEBVENDEDOR, AIWEBPRODUTO, AIWEBEMISSOR, AIWEBVALORTRANS, AIWEBREFERENCIA, AIDIRMAIL, 
        /// AIDIRANEXO, AIBACOBRA, AIARQTRACOBRA, AICONCCARGA, AIARQTRACARGA, AIARQTRACARGAHOM, AIBACARGA,  
        /// AICOMPPERID, AICAIXAPOSTAL, AIARQDEVOLUCAO, TAIDAMB, TAALIAS, TAUSRBD, TAOWNERBD, TANMSERV, TANMBD, TASENHABD, TACHVCRIP, TANMLKSERV, TAVERSAO, TAREVCD, TAARQPCD, 
        /// TABDTLP, TABDTCDC, TABDTACE, TABDTPRO, TABDTEMI, TADIRVALORESREF.
        /// </remarks>
        public const string DataSetDescInstalacao = "FI_SP_SelDescInstalac";

        /// <summary>
        /// Procedure that returns the list of aliases.
        /// </summary>
        public const string DATASET_LISTA_AMBIENTE = "FI_SP_SelAliasLS";

        /// <summary>
        /// Procedure that returns the list of installations.
        /// </summary>
        public const string DATASET_LISTA_INSTALACAO = "FI_SP_SelAmbienteLS";
    }

}
