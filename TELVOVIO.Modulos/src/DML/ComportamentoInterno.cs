/*
 * Maps an XML document with root COMPINTERNO onto plain objects for XmlSerializer. The root holds
 * an array of RETORNO entries. Each entry carries a backoffice code, a proposal number, a long run
 * of indicator values kept as raw strings, and a list of operations with numeric balances. Nothing
 * here parses or checks the indicator text, so any content read from the XML is passed on as is.
 * Each operation records which parcel search produced its balances, and two static overloads turn
 * that enum into the one-letter code "A" or "V" and back.
 */
namespace TELVOVIO.Modulos.DML
{
    /// <summary>
    /// The debugger steps over the accessors of this root class only; the attribute does not reach
    /// CompInternoRetorno or OperacaoCmpInt and has no effect at runtime.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("COMPINTERNO")]
    public class ComportamentoInterno
    {
        #region Atributos
        /// <summary>
        /// Stays null until a setter or the deserializer assigns it. Unlike the list properties
        /// further down, there is no lazy creation here, so callers must check Items for null
        /// before iterating.
        /// </summary>
        private CompInternoRetorno[] itens;
        #endregion

        #region Propriedades
        /// <summary>
        /// Because the array has no XmlArray wrapper, each RETORNO element sits directly under the
        /// root and becomes one array item, in document order. Unqualified means the element name
        /// is written without a namespace prefix.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RETORNO", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CompInternoRetorno[] Items
        {
            // Returns the stored array reference itself, so changing an item through it changes
            // this object's data.
            get { return this.itens; }
            set { this.itens = value; }
        }
        #endregion
    }

    /// <summary>
    /// Represents one RETORNO entry. There is no XmlType attribute, so each child element name
    /// comes only from the XmlElement attribute on the matching property, and those names are
    /// case-sensitive.
    /// </summary>
    [System.SerializableAttribute()]
    public class CompInternoRetorno
    {
        #region Atributos
        /// <summary>
        /// Read from and written to the CICODBACK element. Renaming the property keeps old XML
        /// readable, but changing the attribute text does not.
        /// </summary>
        private string codigoBackOffice;
        private string numeroProposta;
        /// <summary>
        /// All indicator fields from here down are strings, so empty or non-numeric text
        /// deserializes without error. Turning these values into numbers is left to whatever code
        /// reads them.
        /// </summary>
        private string cIPREP30Field;
        private string cIPREP60Field;
        private string cIPREP180Field;
        private string cIPAPRNI30Field;
        private string cIPAPRNI60Field;
        private string cIPDUAPRField;
        private string cIOLIQField;
        private string cIOANDField;
        private string cIOATRField;
        private string cIOPPGANDField;
        private string cIOSLDVCDField;
        private string cIOSLDAVCField;
        private string cIOSLDPRCANTField;
        private string cIOMDATRField;
        private string cIODUAPRField;
        private string cIOQTPRCVCDField;
        private string cIOQTPRCAVCField;
        private string cIOQTDPRCPGField;
        private string cIOQTDPRCPTVCTField;
        private string cIQTDPRCPGABField;
        private string cIQTDPRCOPABField;
        private string cIQTDPRCLIQField;
        private string cIQTDDIASATRField;
        private string cIOSLDDEVMESField;
        private string cIOMATRATUField;
        private string cIPORISFNFSField;
        private string cIORISFNFSField;
        private string cQTDPARCLIQMESATUALField;
        private string cQTDPARCATRSMESATUALField;
        private string cQTDPARCVENCERMESATUALField;
        private string cPOSSUIPARCABLIQAMBOSNENHUMField;
        private string cSALDOTOTALABERTOPORCPFField;
        private string cQtdDEntreDtLiqDtSistPorCPFField;
        private string cVlrTotalPagoPorCPFField;
        private string cVlrTotalOpAbertoField;
        private string cVlrAVencerCPFCliField;
        private string cSldVencidoCPFCliField;
        private string cQtdDiasAtrasoPorCPFField;

        /// <summary>
        /// Holds the operations of this entry. The CIOperacao getter creates the list on demand, so
        /// it is only null before the first read or after an explicit null assignment.
        /// </summary>
        private System.Collections.Generic.List<OperacaoCmpInt> cOperacao;
        #endregion

        #region Propriedades
        /// <summary>
        /// The XML name CICODBACK differs from the property name. Serialization follows only the
        /// attribute text.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CICODBACK")]
        public string CodigoBackOffice
        {
            get { return this.codigoBackOffice; }
            set { this.codigoBackOffice = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute("CIPNRPROP")]
        public string NumeroProposta
        {
            get { return this.numeroProposta; }
            set { this.numeroProposta = value; }
        }

        /// <summary>
        /// Each indicator property from here on is a plain pass-through to its backing field. The
        /// element name in its attribute matches the property name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CIPREP30")]
        public string CIPREP30
        {
            get
            {
                return this.cIPREP30Field;
            }
            set
            {
                this.cIPREP30Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CIPREP60")]
        public string CIPREP60
        {
            get
            {
                return this.cIPREP60Field;
            }
            set
            {
                this.cIPREP60Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CIPREP180")]
        public string CIPREP180
        {
            get
            {
                return this.cIPREP180Field;
            }
            set
            {
                this.cIPREP180Field = value;
            }
        }
     
        [System.Xml.Serialization.XmlElementAttribute("CIPAPRNI30")]
        public string CIPAPRNI30
        {
            get
            {
                return this.cIPAPRNI30Field;
            }
            set
            {
                this.cIPAPRNI30Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CIPAPRNI60")]
        public string CIPAPRNI60
        {
            get
            {
                return this.cIPAPRNI60Field;
            }
            set
            {
                this.cIPAPRNI60Field = value;
            }
        }
     
        [System.Xml.Serialization.XmlElementAttribute("CIPDUAPR")]
        public string CIPDUAPR
        {
            get
            {
                return this.cIPDUAPRField;
            }
            set
            {
                this.cIPDUAPRField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CIOLIQ")]
        public string CIOLIQ
        {
            get
            {
                return this.cIOLIQField;
            }
            set
            {
                this.cIOLIQField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CIOAND")]
        public string CIOAND
        {
            get
            {
                return this.cIOANDField;
            }
            set
            {
                this.cIOANDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CIOATR")]
        public string CIOATR
        {
            get
            {
                return this.cIOATRField;
            }
            set
            {
                this.cIOATRField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CIOPPGAND")]
        public string CIOPPGAND
        {
            get
            {
                return this.cIOPPGANDField;
            }
            set
            {
                this.cIOPPGANDField = value;
            }
        }
     
        [System.Xml.Serialization.XmlElementAttribute("CIOSLDVCD")]
        public string CIOSLDVCD
        {
            get
            {
                return this.cIOSLDVCDField;
            }
            set
            {
                this.cIOSLDVCDField = value;
            }
        }
     
        [System.Xml.Serialization.XmlElementAttribute("CIOSLDAVC")]
        public string CIOSLDAVC
        {
            get
            {
                return this.cIOSLDAVCField;
            }
            set
            {
                this.cIOSLDAVCField = value;
            }
        }
     
        [System.Xml.Serialization.XmlElementAttribute("CIOSLDPRCANT")]
        public string CIOSLDPRCANT
        {
            get
            {
                return this.cIOSLDPRCANTField;
            }
            set
            {
                this.cIOSLDPRCANTField = value;
            }
        }
     
        [System.Xml.Serialization.XmlElementAttribute("CIOMDATR")]
        public string CIOMDATR
        {
            get
            {
                return this.cIOMDATRField;
            }
            set
            {
                this.cIOMDATRField = value;
            }
        }
     
        [System.Xml.Serialization.XmlElementAttribute("CIODUAPR")]
        public string CIODUAPR
        {
            get
            {
                return this.cIODUAPRField;
            }
            set
            {
                this.cIODUAPRField = value;
            }
        }
     
        [System.Xml.Serialization.XmlElementAttribute("CIOQTPRCVCD")]
        public string CIOQTPRCVCD
        {
            get
            {
                return this.cIOQTPRCVCDField;
            }
            set
            {
                this.cIOQTPRCVCDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CIOQTPRCAVC")]
        public string CIOQTPRCAVC
        {
            get
            {
                return this.cIOQTPRCAVCField;
            }
            set
            {
                this.cIOQTPRCAVCField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CIOQTDPRCPG")]
        public string CIOQTDPRCPG
        {
            get
            {
                return this.cIOQTDPRCPGField;
            }
            set
            {
                this.cIOQTDPRCPGField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CIOQTDPRCPTVCT")]
        public string CIOQTDPRCPTVCT
        {
            get
            {
                return this.cIOQTDPRCPTVCTField;
            }
            set
            {
                this.cIOQTDPRCPTVCTField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CIQTDPRCPGAB")]
        public string CIQTDPRCPGAB
        {
            get
            {
                return this.cIQTDPRCPGABField;
            }
            set
            {
                this.cIQTDPRCPGABField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CIQTDPRCOPAB")]
        public string CIQTDPRCOPAB
        {
            get
            {
                return this.cIQTDPRCOPABField;
            }
            set
            {
                this.cIQTDPRCOPABField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CIQTDPRCLIQ")]
        public string CIQTDPRCLIQ
        {
            get
            {
                return this.cIQTDPRCLIQField;
            }
            set
            {
                this.cIQTDPRCLIQField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CIQTDDIASATR")]
        public string CIQTDDIASATR
        {
            get
            {
                return this.cIQTDDIASATRField;
            }
            set
            {
                this.cIQTDDIASATRField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CIOSLDDEVMES")]
        public string CIOSLDDEVMES
        {
            get
            {
                return this.cIOSLDDEVMESField;
            }
            set
            {
                this.cIOSLDDEVMESField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CIOMATRATU")]
        public string CIOMATRATU
        {
            get
            {
                return this.cIOMATRATUField;
            }
            set
            {
                this.cIOMATRATUField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CIPORISFNFS")]
        public string CIPORISFNFS
        {
            get
            {
                return this.cIPORISFNFSField;
            }
            set
            {
                this.cIPORISFNFSField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CIORISFNFS")]
        public string CIORISFNFS
        {
            get
            {
                return this.cIORISFNFSField;
            }
            set
            {
                this.cIORISFNFSField = value;
            }
        }

        /// <summary>
        /// In this group and the few before it, the element name starts with C rather than CI. It
        /// still matches the property name exactly, so lookups must use that spelling.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CQTDPARCLIQMESATUAL")]
        public string CQTDPARCLIQMESATUAL
        {
            get
            {
                return this.cQTDPARCLIQMESATUALField;
            }
            set
            {
                this.cQTDPARCLIQMESATUALField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CQTDPARCATRSMESATUAL")]
        public string CQTDPARCATRSMESATUAL
        {
            get
            {
                return this.cQTDPARCATRSMESATUALField;
            }
            set
            {
                this.cQTDPARCATRSMESATUALField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CQTDPARCVENCERMESATUAL")]
        public string CQTDPARCVENCERMESATUAL
        {
            get
            {
                return this.cQTDPARCVENCERMESATUALField;
            }
            set
            {
                this.cQTDPARCVENCERMESATUALField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CPOSSUIPARCABLIQAMBOSNENHUM")]
        public string CPOSSUIPARCABLIQAMBOSNENHUM
        {
            get
            {
                return this.cPOSSUIPARCABLIQAMBOSNENHUMField;
            }
            set
            {
                this.cPOSSUIPARCABLIQAMBOSNENHUMField = value;
            }
        }
     
        /// <summary>
        /// The XML element and property are named CISALDOTOTALABERTOPORCPF, while the backing field
        /// drops the I. XmlSerializer uses the attribute text, so the field name has no effect on
        /// the XML. The same applies to the CI-prefixed properties that follow.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CISALDOTOTALABERTOPORCPF")]
        public string CISALDOTOTALABERTOPORCPF
        {
            get
            {
                return this.cSALDOTOTALABERTOPORCPFField;
            }
            set
            {
                this.cSALDOTOTALABERTOPORCPFField = value;
            }
        }
     
        [System.Xml.Serialization.XmlElementAttribute("CIQtdDEntreDtLiqDtSistPorCPF")]
        public string CIQtdDEntreDtLiqDtSistPorCPF
        {
            get
            {
                return this.cQtdDEntreDtLiqDtSistPorCPFField;
            }
            set
            {
                this.cQtdDEntreDtLiqDtSistPorCPFField = value;
            }
        }
     
        [System.Xml.Serialization.XmlElementAttribute("CIVlrTotalPagoPorCPF")]
        public string CIVlrTotalPagoPorCPF
        {
            get
            {
                return this.cVlrTotalPagoPorCPFField;
            }
            set
            {
                this.cVlrTotalPagoPorCPFField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CIVlrTotalOpAberto")]
        public string CIVlrTotalOpAberto
        {
            get
            {
                return this.cVlrTotalOpAbertoField;
            }
            set
            {
                this.cVlrTotalOpAbertoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CIVlrAVencerCPFCli")]
        public string CIVlrAVencerCPFCli
        {
            get
            {
                return this.cVlrAVencerCPFCliField;
            }
            set
            {
                this.cVlrAVencerCPFCliField = value;
            }
        }
     
        [System.Xml.Serialization.XmlElementAttribute("CISldVencidoCPFCli")]
        public string CISldVencidoCPFCli
        {
            get
            {
                return this.cSldVencidoCPFCliField;
            }
            set
            {
                this.cSldVencidoCPFCliField = value;
            }
        }
     
        [System.Xml.Serialization.XmlElementAttribute("CIQtdDiasAtrasoPorCPF")]
        public string CIQtdDiasAtrasoPorCPF
        {
            get
            {
                return this.cQtdDiasAtrasoPorCPFField;
            }
            set
            {
                this.cQtdDiasAtrasoPorCPFField = value;
            }
        }

        /// <summary>
        /// A List with a plain XmlElement attribute has no wrapper. Each CIOperacao child of
        /// RETORNO becomes one OperacaoCmpInt, in order. Serializing an empty list writes no
        /// CIOperacao elements at all.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CIOperacao")]
        public System.Collections.Generic.List<OperacaoCmpInt> CIOperacao
        {
            get
            {
                // Creating the list on first read means the deserializer can add items to it. It
                // also means callers get an empty list, not null, for an entry that has no
                // operations.
                if (this.cOperacao == null)
                {
                    this.cOperacao = new System.Collections.Generic.List<OperacaoCmpInt>();
                }
                return this.cOperacao;
            }
            // Accepts null. The next read of the getter then replaces it with a new empty list, so
            // a null set cannot be seen through this property.
            set
            {
                this.cOperacao = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Classe que armazena as operações da proposta recuperada pelo Comportamento Interno
    /// </summary>
    [System.SerializableAttribute()]
    public class OperacaoCmpInt
    {
        #region Atributos

        /// <summary>
        /// Kept as text, so leading zeros or non-digit characters from the XML are preserved.
        /// </summary>
        private string numeroOperacao;
        /// <summary>
        /// The balance fields are doubles, so an element that is missing leaves 0. A missing
        /// balance therefore cannot be told apart from a real zero. XmlSerializer reads doubles in
        /// invariant format, so "10.5" parses but "10,5" fails deserialization.
        /// </summary>
        private double saldoDevedorVencido;
        private double saldoAbertoSemEncargos;
        private double saldoAbertoComEncargos;
        /// <summary>
        /// Defaults to Vencida, the first enum member with value 0, when the TipoPesquisaParcela
        /// element is missing.
        /// </summary>
        private TiposPesquisaParcela tipoPesquisaParcela;

        #endregion

        #region Enumeradores

        /// <summary>
        /// Enumerador que indica qual o tipo de pesquisa que foi usado para recuperar o saldo abetro e o saldo vencido
        /// </summary>
        public enum TiposPesquisaParcela
        {
            /// <summary>
            /// Indica que os saldos são de parcelas vencidas
            /// </summary>
            Vencida,

            /// <summary>
            /// Indica que os saldos são de parcelas abertas
            /// </summary>
            Aberta
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Número da operação
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("NumeroOperacao")]
        public string NumeroOperacao
        {
            // Plain pass-through; no trimming or validation of the operation number.
            get { return this.numeroOperacao; }
            set { this.numeroOperacao = value; }
        }

        /// <summary>
        /// Saldo devedor vencido da operação
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SaldoDevedorVencido")]
        public double SaldoDevedorVencido
        {
            // Not clamped or rounded. Negative values or fractions with many decimal places are
            // stored as given.
            get { return this.saldoDevedorVencido; }
            set { this.saldoDevedorVencido = value; }
        }

        /// <summary>
        /// Saldo aberto sem encargos da operação
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SaldoAbertoSemEncargos")]
        public double SaldoAbertoSemEncargos
        {
            // Stored separately from SaldoAbertoComEncargos; this class never derives one value
            // from the other.
            get { return this.saldoAbertoSemEncargos; }
            set { this.saldoAbertoSemEncargos = value; }
        }

        /// <summary>
        /// Saldo aberto com encargos da operação
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SaldoAbertoComEncargos")]
        public double SaldoAbertoComEncargos
        {
            // Plain pass-through like the other balances; which parcels it covers is recorded in
            // TipoPesquisaParcela.
            get { return this.saldoAbertoComEncargos; }
            set { this.saldoAbertoComEncargos = value; }
        }

        /// <summary>
        /// Tipo de pesquisa usado para recuperar os saldos vencido e aberto
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("TipoPesquisaParcela")]
        public TiposPesquisaParcela TipoPesquisaParcela
        {
            // XmlSerializer writes this enum as its member name, "Vencida" or "Aberta", not as the
            // one-letter codes used by the converters below. The XML form and the code form are
            // therefore separate.
            get { return this.tipoPesquisaParcela; }
            set { this.tipoPesquisaParcela = value; }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Converte o tipo de pesquisa de parcelas em uma string com a sigla correspondente
        /// </summary>
        /// <param name="pTipo">Tipo de pesquisa de parcela que será gravado</param>
        /// <returns>String com a sigla correpondende ao tipo que foi informado</returns>
        public static string ConverterTiposPesquisaParcela(TiposPesquisaParcela pTipo)
        {
            // Only Aberta maps to "A". Vencida, and any other integer cast to the enum (for
            // example (TiposPesquisaParcela)5), falls to the default and gives "V".
            switch (pTipo)
            {
                case TiposPesquisaParcela.Aberta:
                    return "A";
                default:
                    return "V";
            }
        }

        /// <summary>
        /// Converte uma string, com a sigla do tipo da pesquisa da parcela no tipo de pesquisa correspondente
        /// </summary>
        /// <param name="pTipo">Tipo de pesquisa de parcela que será gravado</param>
        /// <returns>Tipo de pesquisa correspondente ao tipo informado</returns>
        public static TiposPesquisaParcela ConverterTiposPesquisaParcela(string pTipo)
        {
            // The match is exact and case-sensitive. "A" gives Aberta, while "a", " A", an empty
            // string or null all fall to the default and give Vencida. Switching on a null string
            // does not throw. Round trips hold for both defined members: Aberta to "A" to Aberta,
            // and Vencida to "V" to Vencida.
            switch (pTipo)
            {
                case "A":
                    return TiposPesquisaParcela.Aberta;
                default:
                    return TiposPesquisaParcela.Vencida;
            }
        }

        #endregion
    }

}
