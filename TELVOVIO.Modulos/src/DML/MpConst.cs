/*
 * Gathers the module's shared constants into nested classes by theme: format masks and separators,
 * one-letter flag values, ASP.NET virtual paths, key names for stored data, calculation factors,
 * appSettings key names and monitor plugin codes. MpConst and its nested types hold only const
 * members and have no behaviour. Code that formats, splits, reads configuration or stores data
 * under these names therefore depends on the exact text. Because each value is compiled into the
 * calling assembly, a change here reaches a caller only when that caller is recompiled.
 */
using System;

namespace TELVOVIO.Modulos.DML
{
    public class MpConst
    {
        #region constantes para formatação
        /// <summary>
        /// This is a plain count of 20 held as an int. Nothing in this class enforces it; it limits
        /// only the code that compares against it.
        /// </summary>
        public const int C_QTD_MAX_TENTATIVAS_PROXIMO_DISPONIVEL = 20;

        public const string C_QUERY_STRING_CAMPOS_OBRIGATORIOS = "ListaCamposObr";
        /// <summary>
        /// This full-word yes/no pair is separate from the one-letter Prefixos.C_SIM and C_NAO. The
        /// negative form contains the non-ASCII letter Ã, so comparisons and files that use it
        /// depend on the text encoding keeping that character.
        /// </summary>
        public const string C_SIM_EXTENSO = "SIM";
        public const string C_NAO_EXTENSO = "NÃO";

        /// <summary>
        /// Three kinds of pattern sit together here: .NET custom date and time formats, .NET
        /// numeric formats for ToString, and one composite format for string.Format. Each works
        /// only with the call that matches its kind.
        /// </summary>
        public class Mascaras
        {
            public const string C_RG = "99.999.999-9";
            public const string C_IE = "999.999.999.999";
            /// <summary>
            /// This pattern is month-first. Parsing a day-first string whose first part is 13 with
            /// it fails, because 13 is not a valid month, so keep it apart from C_DATA.
            /// </summary>
            public const string C_DATA_AM = "MM/dd/yyyy";
            /// <summary>
            /// C_DATA and C_DATA_DIA_MES_ANO hold the same pattern. In .NET custom date formats, /
            /// is the current culture's date separator rather than a literal slash, so output and
            /// parsing follow the culture unless an invariant culture is passed.
            /// </summary>
            public const string C_DATA = "dd/MM/yyyy";
            public const string C_DATA_MES_ANO = "MM/yyyy";
            /// <summary>
            /// This pattern is year-first and uses the same culture-dependent / separator.
            /// C_DATA_ANO_MES_DIA_HIFEN below uses a literal hyphen, which does not change with
            /// culture.
            /// </summary>
            public const string C_DATA_ANO_MES_DIA = "yyyy/MM/dd";
            public const string C_DATA_DIA_MES_ANO = "dd/MM/yyyy";
            /// <summary>
            /// This standard fixed-point format gives four decimals, matching C_QTDDECIMAL_TAXA.
            /// Under the invariant culture, 0.123456 formats as 0.1235, because the fifth decimal
            /// rounds the fourth up.
            /// </summary>
            public const string C_TAXA4 = "f4";
            /// <summary>
            /// This composite format carries its own {0} placeholder, so it belongs to
            /// string.Format, not ToString. It turns 1234.5 into 1,234.50 under the invariant
            /// culture and 1.234,50 under pt-BR, since the separators come from the culture.
            /// </summary>
            public const string C_MOEDA = "{0:#,##0.00}";
            /// <summary>
            /// This standard format gives two decimals with group separators. C_MOEDA2's extra #
            /// and comma positions do not change its output, because custom formats take group
            /// sizes from the culture: 1234567.8 prints as 1,234,567.80 under the invariant culture
            /// either way.
            /// </summary>
            public const string C_MOEDA1 = "n2";
            /// <summary>
            /// HH gives the 24-hour clock; hh would give 12-hour values.
            /// </summary>
            public const string C_HORA_MINUTO = "HH:mm";
            public const string C_MOEDA2 = "###,###,##0.00";
            public const Int16 C_QTDDECIMAL_TAXA = 4;
            public const string C_DATA_ANO_MES_DIA_HIFEN = "yyyy-MM-dd";
            /// <summary>
            /// The pattern has no fraction of a second and no time-zone offset, so values written
            /// with it lose both.
            /// </summary>
            public const string C_DATA_ANO_MES_DIA_HORARIO_ISO8601 = "yyyy-MM-ddTHH:mm:ss";//ISO-8601 é um padrão internacional que especifica 
                                                                                            //como mostrar datas numéricas. O Formato é: ano-mês-dia, T,
                                                                                            //hora:minutos:segundos, onde a letra “T” é
                                                                                            //um separador entre a data e a hora.
        }

        /// <summary>
        /// Each separator comes as both a string and a char. The char forms suit APIs that take
        /// chars, such as String.Split(params char[]); the string forms suit concatenation and
        /// String.Join.
        /// </summary>
        public class Separadores
        {

            public const string C_PONTO_E_VIRGULA = ";";
            public const string C_HIFEN = "-";
            public const string C_ESPACO = " ";
            public const char C_ESPACO_CHAR = ' ';
            public const char C_HIFEN_CHAR = '-';
            public const char C_PONTO_E_VIRGULA_CHAR = ';';
            public const string C_ASPA_SIMPLES = "'";
            public const string C_VIRGULA = ",";
            public const char C_VIRGULA_CHAR = ',';
            public const char C_PONTO_CHAR = '.';
            /// <summary>
            /// This is two characters, a space and then a line feed, with no carriage return. It is
            /// not Environment.NewLine and does not equal a \r\n line ending.
            /// </summary>
            public const string C_QUEBRA_LINHA = " \n";

        }

        /// <summary>
        /// This class holds mostly one-letter codes, compared as string or char, plus two values of
        /// other kinds: the int C_TEMPO_RENOVAR_BLOQUEIO and a date held as text.
        /// </summary>
        public class Prefixos
        {
            public const string C_PESSOA_FISICA = "F";
            public const string C_PESSOA_JURIDICA = "J";
            public const string C_TIPO_DATA_CAD = "C";
            public const string C_TIPO_DATA_BASE = "B";
            public const int C_TEMPO_RENOVAR_BLOQUEIO = 1;
            public const string C_SIM = "S";
            public const string C_NAO = "N";
            public const char C_SIM_CHAR = 'S';
            public const char C_NAO_CHAR = 'N';
            /// <summary>
            /// The date is kept as a day-first string in the C_DATA layout. Turning it into a
            /// DateTime needs a parse with that pattern or a culture that reads the day first.
            /// </summary>
            public const string C_DATA_INDEFINIDA = "02/02/2079";
            /// <summary>
            /// Each digit has a semicolon on both sides, so a search for a wrapped token such as
            /// ;7; matches one whole entry and never part of a longer code.
            /// </summary>
            public const string C_CELULAR = ";6;7;8;9;"; // referente aos dígitos iniciais de celular.

        }

        public class GrupoDeTiposCalculo
        {
            /// <summary>
            /// The two codes are separated by a semicolon, with none at the ends, unlike C_CELULAR.
            /// Splitting on ';' yields 15 and 16, but a wrapped search for ;15; would not find the
            /// first entry.
            /// </summary>
            public const string C_CARENCIADELOCADA = "15;16";
        }

        public class Html
        {
            /// <summary>
            /// This is an HTML non-breaking-space entity. If it passes through an HTML encoder, the
            /// &amp; becomes &amp;amp; and the entity shows as text.
            /// </summary>
            public const string C_ESPACO = "&nbsp;";
        }
        #endregion

        #region VirtualPaths

        /// <summary>
        /// These paths start with ~/ and are application-relative, so ASP.NET must resolve them,
        /// for example with ResolveUrl or VirtualPathUtility, before a browser can use them. Four
        /// of the seven end in a slash, two name .aspx pages, and C_USERCONTROL_PARAMETRO_PROCESSO
        /// ends without a slash.
        /// </summary>
        public class VirtualPaths
        {
            public const string C_ESTEIRA = "~/Esteira/";
            public const string C_USERCONTROL_PROCESSO = "~/Lib/UserControl/Processo/";
            public const string C_USERCONTROL_PROCESSO_CONFIGURACAO = "~/Lib/UserControl/Processo/Configuracao/";
            public const string C_PAGINA_INICIALIZA_SISTEMA = "~/Lib/UI.UTL.DataSistema.aspx";
            public const string C_PAGINA_MENU_PRINCIPAL = "~/MenuWeb/UI.MENU.aspx";
            public const string C_USERCONTROL_PARAMETRO_PROCESSO = "~/Lib/UserControl/Processo/Parametro";
            public const string C_USERCONTROL_CONFIGURACAO_CALCULO = "~/Lib/UserControl/Calculo/Configuracao/";
        }
        #endregion
        #region Sessoes

        /// <summary>
        /// These are key names; two keys with equal text would address the same stored entry. Every
        /// value here is currently distinct, and each new one must differ from all of them.
        /// </summary>
        public class Sessoes
        {
            public const string C_ESTEIRA_NOME_PROCESSO = "EST_NMPROC";
            public const string C_ESTEIRA_NUMERO_PROPOSTA = "EST_NRPROP";
            public const string C_ESTEIRA_PARAMETROS = "EST_PARAMS";
            public const string C_ESTEIRA_CNF_PROCESSO = "EST_CNF";
            public const string C_ESTEIRA_PARAMETROS_GENERICOS = "EST_PARAMETROS_GEN";
            public const string C_ESTEIRA_NR_PROP_REANALISE = "EST_NRPROP_REANALISE";
            public const string C_DADOS_TROCA_POPUP_TELA_RENDA = "RENDA_POP_TELA"; //Variavel utilizada para troca de renda no cliente, pop-up troca tela ("Restrição Interna, Renda Cliente") 
            public const string C_DADOS_TROCA_POPUP_TELA_DTNASC_STRING = "DTNASC_POP_TELA"; //Variavel utilizada para troca Data de Nascimento do Socio no cliente, pop-up troca tela ("Restrição Interna, Renda Cliente") 
            public const string C_DADOS_TROCA_POPUP_TELA_DTADMISS_STRING = "DTADMISS_POP_TELA"; //Variavel utilizada para troca Data de Admissão do Socio no cliente, pop-up troca tela ("Restrição Interna, Renda Cliente") 
            public const string C_DADOS_TROCA_POPUP_TELA_CODAVERB_STRING = "CODAVERB_POP_TELA"; //Variavel utilizada para troca de código do averbador no pop-up de renda.   
            public const string C_DADOS_TROCA_POPUP_TELA_CODAVERB_HAB = "HABAVERB_POP_TELA"; //Variavel utilizada para troca do campo enable do averbador no pop-up de renda.   
            public const string C_DADOS_TROCA_POPUP_TELA_PARAM = "PARAMETROS_POP_TELA"; //Variavel utilizada para troca de parametros no pop-up de renda. 
            public const string C_ATUALIZA_TROCA = "ATUALIZA_POP_TELA"; //Variavel utilizada para verificar se a tela tem botão atualizar no pop-up de renda. 
            public const string C_PROPOSTA_CDPRPC = "CDPRPC.PROPOSTA"; //Variavel utilizada para descobrir a origem da proposta na tela CDPRPC (Cadastro de proposta). 
            public const string C_PROPOSTA_CDREFI_CDRENEG = "CDREFI_CDRENEG.PROPOSTA"; //Variavel utilizada para descobrir a origem da proposta na tela CDREFI_CDRENEG (Refin/Reneg). 
            public const string C_SALVA_EXIBICAO_CHECKLIST = "UcDadosCheckList.SalvaExibicao"; //Variavel utilizada para verificar se deve refazer a construção da grid de informações no checklist. 
            public const string C_REGRA_REFIN_RENEG = "UCREFINRENEG_REGRA";
            public const string C_OPERACOES_REFIN_RENEG = "UCRENEGREFIN_OPERACOES";
            public const string C_OPERACOES_RETENCAO = "UCRETENCAO_OPERACOES";
            public const string C_VALIDOU_DATA_SISTEMA = "VALIDOU_DATA_SISTEMA";
            public const string C_CONTADOR_PROXIMO_DISPONIVEL = "APC_CONTADOR_PROXIMO_DISPONIVEL";
            public const string C_VERIFICA_SE_E_PROXIMO_DISPONIVEL = "APC_EH_PROXIMO_DISPONIVEL";
            public const string C_FIWEB_ARMAZENA_ALERTAS = "MASTERPAGE.MSG";
            public const string C_CAMPOSOBRIGATORIOS_ITENS_GRID = "UI.CD.CamposObrigatorios.grdItensGrid";
            public const string C_CAMPOSOBRIGATORIOS_DADOS_INTERFACE = "UI.CD.CamposObrigatorios.UtilPopup";
            public const string C_CAMPOSOBRIGATORIOS_DADOS_INTERFACE_WS = "UI.CD.CamposObrigatorios.UtilPopupWS";
            public const string C_CAMPOSOBRIGATORIOS_DICIONARIO_TROCA_DADOS = "UI.CD.CObrig.DicTrocaDados";
            public const string C_CAMPOSOBRIGATORIOS_NOME_CAMPO_CONDICIONAL = "UI.CD.CObrig.CpCondicional";
            public const string C_UI_ARQUIVO_EXTERNO = "C_UI_ARQUIVO_EXTERNO";
            public const string C_DOWN_DE_ARQUIVO_EXTERNO = "UI_DOWN_DE_ARQUIVO_EXTERNO";
            public const string C_DOWN_DE_ARQUIVO_EXTERNO_FISICO = "UI_DOWN_DE_ARQUIVO_EXTERNO_FS";
            public const string C_ATUALIZA_CLIENTE_LIB_POPUP_TELA = "UI.REFIN_RENEG_CLIENTE";
            public const string C_ALTERACAO_PROPOSTA_OBJPROP = "UI.AlteracaoProposta.OBJPROP";
            public const string C_ALTERACAO_PROPOSTA_NRPROP = "UI.AlteracaoProposta.NRPROP";
            public const string C_ALTERACAO_PROPOSTA_ATIVIDADE_RETORNO = "UI.AlteracaoProposta.ATIVIDADE_RETORNO";
            public const string C_ALTERACAO_PROPOSTA_BEM_OU_CHEQUE = "UI.AlteracaoProposta.BEM_OU_CHEQUE";
            public const string C_ALTERACAO_PROPOSTA_ESPECIAL = "UI.AlteracaoProposta.PROPOSTA_ESPECIAL";
            public const string C_PROCESSO_RCDOC2_HABILITA_BOTAO_CONFIRMAR = "UI.RCDOC2.HABILITA_BOTAO_CONFIRMAR";
            public const string C_PROCESSO_RCDOC2_TIPO_DOCUMENTACAO_SELECIONADA = "UI.RCDOC2.TIPO_DOCUMENTACAO_SELECIONADA";
            public const string C_PROPOSTA_CDPRPCU = "CDPRPCU.PROPOSTA";
            public const string C_PROPOSTA_POPUP_DEBITOCC_VISIBLE = "UI.CDPRPC.DEBITOCC_VISIBLE";
            public const string C_PROPOSTA_POPUP_DEBITOCC_CHECKED = "UI.CDPRPC.DEBITOCC_CHECKED";
            public const string C_SIMULACAO_PARAMETROS = "SIMULACAO_PROP_PARAMETROS";
        }
        #endregion

        #region Constantes de Fórmulas

        /// <summary>
        /// Numeric factors held as double constants. The public constructor builds an instance with
        /// no state.
        /// </summary>
        public class Calculo
        {
            public Calculo()
            {
            }
            /// <summary>
            /// Fator360 and FatorAoMes hold the same value: the reciprocal of FatorAoAno, cut at 16
            /// decimals. In exact arithmetic, 12 × 0.0833333333333333 is 0.9999999999999996, not 1,
            /// so formulas that divide and multiply through these factors can leave a small
            /// residue.
            /// </summary>
            public const double Fator360 = 0.0833333333333333;
            /// <summary>
            /// This factor differs from Fator360 in the third decimal (0.0822 against 0.0833), so
            /// swapping the two changes every result that uses them.
            /// </summary>
            public const double Fator365 = 0.0821917808219178;
            public const double FatorAoMes = 0.0833333333333333;
            /// <summary>
            /// This is 12 as a double, so expressions that use it stay in floating point even when
            /// their other operands are integers.
            /// </summary>
            public const double FatorAoAno = 12;
        }
        #endregion

        #region ConfigurationSettings
        //Nomes das chaves que passarão as configurações do appSetting
        public class AppSettings
        {
            /// <summary>
            /// These are appSettings key names in two groups: direct keys first, then the
            /// ServiceKey_ keys for centralised addresses. Every ServiceKey_ value begins with
            /// SERVICE_KEY_ and no direct key does, so the two groups cannot collide.
            /// </summary>
            public const string CodigoSistemaNoSIC = "COD_SIS_SIC";
            public const string CodigoSistemaNoSICComissoes = "COD_SIS_SIC_COMISSOES";
            public const string CodigoSistemaNoSICCDC = "COD_SIS_SIC_CDC";
            public const string CodigoSistemaNoSICGravames = "COD_SIS_SIC_GRAVAMES";
            public const string CodigoDeAcesso = "EXIBECODACESSO";
            public const string UtilizaWsMonitor = "UTILIZA_WSMONITOR";
            public const string URLWsMonitor = "URL_WSMONITOR";
            public const string WSMonitor = "WsMonitor";
            public const string WSFISrvMonitor = "WsMonitor.WsFISrvMonitor";
            public const string UrlUDDI = "URL_UDDI";
            public const string UtilizaUDDI = "UTILIZA_UDDI";
            public const string WSDownloadGED = "WSDOWNLOAD.WSDownloadGED";

            /// <summary>
            /// These four keys all start with URL_ and end with _SERVICE, unlike the dotted keys
            /// around them. Their ServiceKey_ counterparts appear at the end of the class.
            /// </summary>
            public const string WSDisponibilidadeLimites = "URL_DISPONIBILIDADE_LIMITES_SERVICE";
            public const string WSContaCorrente = "URL_CONTACORRENTE_SERVICE";
            public const string WSCadastro = "URL_CADASTRO_SERVICE";
            public const string WSInformacoesCadastrais = "URL_INFORMACOES_CADASTRAIS_SERVICE";

            public const string WSUploadGED = "WSUPLOAD.WSUploadGED";
            public const string WSGED = "WsGed.WSGED";
            public const string WSSIC = "WsSIC.WsSIC";
            public const string WSDuplo = "WsDuplo.WsDuplo";
            public const string WSFnProp = "WsDuplo.WsFnProp";
            public const string WSEstOrg = "WSEstOrg";
            public const string WSGerCont = "WSGerCont";
            public const string WSSessaoAlfa = "WsSessaoAlfa.Session";
            public const string WSAutenticacaoLoginAD = "UrlWSAutenticacaoLoginAD";
            public const string WSAutenticacaoLoginLDAP = "UrlWSAutenticacaoLoginLDAP";
            public const string WSQualiSegBNP = "URLWSBNP";
            public const string WSHandbank = "WSHandbank";
            public const string WCFGED = "WCFGED_SILVERLIGHT";

            //Nomes das chaves que consultarão os endereços centralizados
            public const string ServiceKey_WSDownloadGED = "SERVICE_KEY_WSDownloadGED";
            public const string ServiceKey_WSUploadGED = "SERVICE_KEY_WSUploadGED";
            public const string ServiceKey_WSGED = "SERVICE_KEY_WSGED";
            public const string ServiceKey_WSSIC = "SERVICE_KEY_WSSIC";
            public const string ServiceKey_WSMONITOR = "SERVICE_KEY_WSMONITOR";
            public const string ServiceKey_WSDuplo = "SERVICE_KEY_WSDuplo";
            public const string ServiceKey_WSFnProp = "SERVICE_KEY_WSFnProp";
            public const string ServiceKey_ESTORG = "SERVICE_KEY_WSEstOrg";
            public const string ServiceKey_WSGerCont = "SERVICE_KEY_WSGerCont";
            public const string ServiceKey_WSFISrvMonitor = "SERVICE_KEY_WSFISrvMonitor";
            public const string ServiceKey_WSSessaoAlfa = "SERVICE_KEY_WSSessaoAlfa";
            public const string ServiceKey_WSAutenticacaoLoginAD = "SERVICE_KEY_WSAutenticacaoLoginAD";
            public const string ServiceKey_WSAutenticacaoLoginLDAP = "SERVICE_KEY_WSAutenticacaoLoginLDAP";
            public const string ServiceKey_WSQualiSegBNP = "SERVICE_KEY_URLWSBNP";
            public const string ServiceKey_WSHandbank = "SERVICE_KEY_WSHandbank";
            public const string ServiceKey_WCFGED = "SERVICE_KEY_WCFGED";

            public const string ServiceKey_WSDisponibilidadeLimites = "SERVICE_KEY_DisponibilidadeLimites";
            public const string ServiceKey_WSContaCorrente = "SERVICE_KEY_ContaCorrente";
            public const string ServiceKey_WSCadastro = "SERVICE_KEY_Cadastro";
            public const string ServiceKey_WSInformacoesCadastrais = "SERVICE_KEY_InformacoesCadastrais";
        }
        #endregion

        #region Plugins Monitor
        /// <summary>
        /// Short type codes and longer profile names, all compared as plain text.
        /// </summary>
        public class PluginsMonitor
        {
            public const string C_TIPO_PERFIL_SCORE = "SC";
            public const string C_TIPO_PERFIL_SPCACP = "AP";
            public const string C_CONS_VALOR_SCORE = "LMT.SCORE";
            public const string C_CONS_ID_SCORE = "LMT.CNSSCORE";
            public const string C_TIPO_PERFIL_CRIVO = "CR";
            public const string C_TIPO_CONSULTA_SERASA = "SR";
            public const string C_TIPO_CONSULTA_SPC = "ACSP";
            public const string C_CODIGO_PERFIL_SERASA = "SrvSerasa";
            public const string C_CODIGO_PERFIL_SPC = "SrvAcsp";
            /// <summary>
            /// From here, C_CODIGO_PERFIL_ names are declared next to C_TIPO_UNICO_CONSULTA_ codes
            /// in four pairs, such as SrvCapturaCSV with CSV. The pairing comes only from their
            /// placement and naming.
            /// </summary>
            public const string C_CODIGO_PERFIL_CAPTURA_CSV = "SrvCapturaCSV";
            public const string C_TIPO_UNICO_CONSULTA_CAPTURA_CSV = "CSV";

            public const string C_CODIGO_PERFIL_GERAR_ARQUIVOS = "SrvGerarArquivos";
            public const string C_TIPO_UNICO_CONSULTA_GERAR_ARQUIVOS = "GARQ";

            public const string C_CODIGO_PERFIL_SERASA_ALFA = "SrvSerasaAlfa";
            public const string C_TIPO_UNICO_CONSULTA_SERASA_ALFA = "SALF";

            public const string C_CODIGO_PERFIL_RESTRICAO_INTERNA_ALFA = "SrvRestricaoInternaAlfa";
            public const string C_TIPO_UNICO_CONSULTA_RESTRICAO_INTERNA_ALFA = "RINT";
            public const string C_TIPO_PERFIL_CHECKLIST_DOSSIE = "ChkDossie";
            public const string C_TIPO_PERFIL_RISCO = "SrvRisco";
        }

        #endregion
    }
}
