/*
 * Holds two sets of averbação string constants, nested in LayoutAverbacao: field keys under
 * AverbacaoPadrao and plugin codes under PluginsAverbacao. None of these types keeps state or runs
 * logic. Every value is a C# const, so it is copied into each assembly that reads it, and an edit
 * reaches a caller only after that caller is recompiled. Renaming an identifier changes no text on
 * the wire, but editing a value changes the key that producers and readers of the layout must
 * match character for character.
 */
namespace TELVOVIO.Modulos.DML
{
    public class LayoutAverbacao
    {
        /// <summary>
        /// The outer class adds nothing beyond its nested types. Its empty constructor builds an
        /// instance with no data, and C# does not let a const be read through an instance in any
        /// case.
        /// </summary>
        public LayoutAverbacao()
        {
        }

        /// <summary>
        /// Each value is its identifier without the C_ prefix. The five exceptions are the
        /// identifiers ending in NNN, whose values stop before NNN: C_CONTRATO_ORIGINAL_NUMERONNN,
        /// for example, holds CONTRATO_ORIGINAL_NUMERO.
        /// </summary>
        public class AverbacaoPadrao
        {

            public const string C_AGENTE_CPF = "AGENTE_CPF";
            public const string C_AGENTE_CNPJ = "AGENTE_CNPJ";
            public const string C_BENEFICIARIO_CPF = "BENEFICIARIO_CPF";
            public const string C_BENEFICIARIO_DATA_NASCIMENTO = "BENEFICIARIO_DATA_NASCIMENTO";
            public const string C_BENEFICIARIO_DIGITO_CONTA_CORRENTE = "BENEFICIARIO_DIGITO_CONTA_CORRENTE";
            public const string C_BENEFICIARIO_MATRICULA = "BENEFICIARIO_MATRICULA";
            public const string C_BENEFICIARIO_NOME = "BENEFICIARIO_NOME";
            public const string C_BENEFICIARIO_NR_AGENCIA = "BENEFICIARIO_NR_AGENCIA";
            public const string C_BENEFICIARIO_NR_BANCO = "BENEFICIARIO_NR_BANCO";
            public const string C_BENEFICIARIO_NR_CONTA_CORRENTE = "BENEFICIARIO_NR_CONTA_CORRENTE";
            public const string C_BENEFICIARIO_UF = "BENEFICIARIO_UF";
            public const string C_BENEFICIARIO_VALOR_LIBERADO = "BENEFICIARIO_VALOR_LIBERADO";
            public const string C_CLIENTE_CODIGO = "CLIENTE_CODIGO";
            public const string C_CONTRATO_CARENCIA = "CONTRATO_CARENCIA";
            public const string C_CONTRATO_COMISSAO_A_TERCEIROS = "CONTRATO_COMISSAO_A_TERCEIROS";
            public const string C_CONTRATO_DATA_BASE = "CONTRATO_DATA_BASE";
            public const string C_CONTRATO_DATA_INICIO = "CONTRATO_DATA_INICIO";
            public const string C_CONTRATO_DATA_PRIMEIRO_VCTO = "CONTRATO_DATA_PRIMEIRO_VCTO";
            public const string C_CONTRATO_DATA_TRANSACAO = "CONTRATO_DATA_TRANSACAO";
            public const string C_CONTRATO_DIA_VENCIMENTO_PARCELA = "CONTRATO_DIA_VENCIMENTO_PARCELA";
            public const string C_CONTRATO_NR = "CONTRATO_NR";
            public const string C_CONTRATO_PERC_RENDA_RMC = "CONTRATO_PERC_RENDA_RMC";
            public const string C_CONTRATO_VLR_LIM_RMC = "CONTRATO_VLR_LIM_RMC";
            public const string C_CONTRATO_QTD_PARCELA = "CONTRATO_QTD_PARCELA";
            public const string C_CONTRATO_QTD_OP_REFIN = "CONTRATO_QTD_OP_REFIN";
            public const string C_CONTRATO_EXTERNO_NR = "CONTRATO_EXTERNO_NR";
            public const string C_CONTRATO_TARIFA = "CONTRATO_TARIFA";
            public const string C_CONTRATO_TIPO_AGENCIA_OU_CORRESPONDENTE = "CONTRATO_TIPO_AGENCIA_OU_CORRESPONDENTE";
            public const string C_CONTRATO_TIPO_OPERACAO = "CONTRATO_TIPO_OPERACAO";
            public const string C_CONTRATO_TRIBUTO = "CONTRATO_TRIBUTO";
            public const string C_CONTRATO_VALOR_CET_ANO = "CONTRATO_VALOR_CET_ANO";
            public const string C_CONTRATO_VALOR_CET_MES = "CONTRATO_VALOR_CET_MES";
            public const string C_CONTRATO_VALOR_FINANCIADO = "CONTRATO_VALOR_FINANCIADO";
            public const string C_CONTRATO_VALOR_IOF = "CONTRATO_VALOR_IOF";
            public const string C_CONTRATO_VALOR_NOMINAL_ANO = "CONTRATO_VALOR_NOMINAL_ANO";
            public const string C_CONTRATO_VALOR_NOMINAL_MES = "CONTRATO_VALOR_NOMINAL_MES";
            public const string C_CONTRATO_VALOR_OUTROS = "CONTRATO_VALOR_OUTROS";
            public const string C_CONTRATO_VALOR_PARCELA = "CONTRATO_VALOR_PARCELA";
            public const string C_CONTRATO_VALOR_TAC = "CONTRATO_VALOR_TAC";
            public const string C_CONTRATO_VALOR_TOTAL = "CONTRATO_VALOR_TOTAL";
            public const string C_EMPREGADOR_CNPJ = "EMPREGADOR_CNPJ";
            public const string C_EMPREGADOR_CODIGO = "EMPREGADOR_CODIGO";
            public const string C_EMPREGADOR_RUBRICA = "EMPREGADOR_RUBRICA";
            public const string C_ESTABELECIMENTO_CODIGO = "ESTABELECIMENTO_CODIGO";
            public const string C_ORIGEM1_CODIGO = "ORIGEM1_CODIGO";
            public const string C_ORIGEM2_CODIGO = "ORIGEM2_CODIGO";
            public const string C_ORIGEM3_CNPJ = "ORIGEM3_CNPJ";
            public const string C_ORIGEM3_CODIGO = "ORIGEM3_CODIGO";
            public const string C_ORGAO_CODIGO = "ORGAO_CODIGO";
            public const string C_ORGAO_PAGADOR_CNPJ = "ORGAO_PAGADOR_CNPJ";
            public const string C_ORGAO_RUBRICA = "ORGAO_RUBRICA";
            public const string C_ORIGEM6_CODIGO = "ORIGEM6_CODIGO";
            public const string C_PRODUTO_CODIGO = "PRODUTO_CODIGO";
            public const string C_SOLICITANTE_NR_BANCO = "SOLICITANTE_NR_BANCO";
            public const string C_TIPO_AVERBACAO = "TIPO_AVERBACAO";
            public const string C_VERBA_CODIGO = "VERBA_CODIGO";
            public const string C_CONTRATO_SISTEMA = "CONTRATO_SISTEMA";
            public const string C_SISTEMA_AVERBADOR = "SISTEMA_AVERBADOR";
            public const string C_CANAL_ATENDIMENTO = "CANAL_ATENDIMENTO";
            /// <summary>
            /// This and the next two identifiers carry the NNN suffix, but their values do not, so
            /// a text search for a value will not find the identifier by the same spelling.
            /// </summary>
            public const string C_CONTRATO_ORIGINAL_RUBRICANNN = "CONTRATO_ORIGINAL_RUBRICA";
            public const string C_CONTRATO_ORIGINAL_NUMERONNN = "CONTRATO_ORIGINAL_NUMERO";
            public const string C_CONTRATO_ORIGINAL_EXTERNONNN = "CONTRATO_ORIGINAL_EXTERNO";
            /// <summary>
            /// CONTRATO_DATA is the leading text of five other keys: CONTRATO_DATA_BASE, _INICIO,
            /// _PRIMEIRO_VCTO, _TRANSACAO and _FIM. A StartsWith or Contains test for it would
            /// match all six, so these keys stay distinct only under exact comparison.
            /// </summary>
            public const string C_CONTRATO_DATA = "CONTRATO_DATA";
            public const string C_TIPO_PLUGIN_AVERBACAO = "TIPO_PLUGIN_AVERBACAO";
            /// <summary>
            /// SISTEMA also appears inside CONTRATO_SISTEMA, SISTEMA_AVERBADOR and
            /// TIPO_SISTEMA_ESTEIRA, so it needs the same exact matching as CONTRATO_DATA.
            /// </summary>
            public const string C_SISTEMA = "SISTEMA";
            public const string C_CONSIGNATARIA_CODIGO = "CONSIGNATARIA_CODIGO";
            public const string C_MOTIVO = "MOTIVO";
            public const string C_QTD_PARC_N_DESC = "QTD_PARC_N_DESC";
            /// <summary>
            /// PARC_N_DESC is contained in both QTD_PARC_N_DESC and VCTO_PARC_N_DESC, so a Contains
            /// test for it would also hit those two keys.
            /// </summary>
            public const string C_PARC_N_DESCNNN = "PARC_N_DESC";
            public const string C_VCTO_PARC_N_DESCNNN = "VCTO_PARC_N_DESC";
            public const string C_CONTRATO_DATA_FIM = "CONTRATO_DATA_FIM";
            public const string C_TIPO_SISTEMA_ESTEIRA = "TIPO_SISTEMA_ESTEIRA";
            public const string C_SALDO_DEVEDOR = "SALDO_DEVEDOR";

            public AverbacaoPadrao()
            {
            }
        }

        /// <summary>
        /// Plugin codes are plain strings. Four follow one nine-character short form (SrvAvrPad,
        /// SrvResPad, SrvConMar, SrvExcPad), while C_PLUGIN_AVERBACAO_PROPOSTA is spelled out in
        /// full, so each must be used exactly as written.
        /// </summary>
        public class PluginsAverbacao
        {
            public const string C_PLUGIN_AVERBACAO_PROPOSTA = "SrvAverbacaoProposta";
            public const string C_PLUGIN_AVERBACAO_PADRAO = "SrvAvrPad";
            public const string C_PLUGIN_RESERVA_MARGEM_PADRAO = "SrvResPad";
            public const string C_PLUGIN_CONSULTA_MARGEM_PADRAO = "SrvConMar";
            public const string C_PLUGIN_EXCLUSAO_PADRAO = "SrvExcPad";

            public PluginsAverbacao()
            {
            }
        }
    }
}
