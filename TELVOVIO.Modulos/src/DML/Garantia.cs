/*
 * Models a guarantee attached to an operation: its value, currency indexer and quantity, validity
 * and movement dates, guarantor and owner data, and the basis (Sobre) it is computed on. Beyond
 * plain properties, it derives display strings: numbers are formatted with the pattern
 * "###,###,##0.00", and the indexer description is used as a prefix. It also converts the Sobre
 * basis to and from the codes "1" to "4" and the enum member names. CompareTo orders guarantees by
 * Numero, which default List sorting, and so Garantias.Sort(), relies on.
 */
using System;

namespace TELVOVIO.Modulos.DML
{
    /// <summary>
    /// Binary serialization stores the private fields by name, so renaming or retyping them breaks
    /// data serialized earlier.
    /// </summary>
    [Serializable]
    public class Garantia : IComparable<Garantia>
    {
        #region variaveis privadas
        private string codigo;
        private string descricao;
        private double valor;
        private int numero;
        private DateTime dataValidade;
        private TiposGarantiaSobre sobre;
        private string observacao;
        private double percentual;
        private string indexadorMoeda;
        private double qtdMoeda;
        private double cotacaoValor;
        private bool exigeAvalista;
        private string numeroDeOperacao;
        private int controle;
        private string descricaoDaMoedaDeGarantia;
        private int tipoDePercentual;
        private DateTime dataDeMovimento;
        private string codigoMovimento;
        private int codGarantidor;
        private string nomeCliGarantia;
        private string codIntegracaoGara;
        private string tipoProprietario;
        private string descricaoIndexador;
        private string simboloTpPercentual;
        private string sobrestr;
        private bool altDefGar;
        #endregion

        #region Propriedades

        public string Codigo
        {
            get { return this.codigo; }
            set { this.codigo = value; }
        }

        public string Descricao
        {
            get { return this.descricao; }
            set { this.descricao = value; }
        }

        public double Valor
        {
            get { return this.valor; }
            set { this.valor = value; }
        }

        public int Numero
        {
            get { return this.numero; }
            set { this.numero = value; }
        }

        public DateTime DataValidade
        {
            get
            {
                return this.dataValidade;
            }
            set { this.dataValidade = value; }
        }

        /// <summary>
        /// Drives both the prefix choice in ValorDescricao and the fallback text in SobreStr.
        /// </summary>
        public TiposGarantiaSobre Sobre
        {
            get { return this.sobre; }
            set { this.sobre = value; }
        }

        public string Observacao
        {
            get { return this.observacao; }
            set { this.observacao = value; }
        }

        public string SobreStr
        {
            // The stored text wins when non-empty; otherwise EnumUtil builds a description from
            // the Sobre enum value.
            get { return String.IsNullOrEmpty(this.sobrestr) ? EnumUtil.RetornarEnumItemDescricaoFormatada(this.Sobre) : this.sobrestr; }
            set { this.sobrestr = value; }
        }

        public double Percentual
        {
            get { return this.percentual; }
            set { this.percentual = value; }
        }

        public string IndexadorMoeda
        {
            get { return this.indexadorMoeda; }
            set { this.indexadorMoeda = value; }
        }

        public double QtdMoeda
        {
            get { return this.qtdMoeda; }
            set { this.qtdMoeda = value; }
        }

        public double CotacaoValor
        {
            get { return this.cotacaoValor; }
            set { this.cotacaoValor = value; }
        }

        public bool ExigeAvalista
        {
            get { return this.exigeAvalista; }
            set { this.exigeAvalista = value; }
        }

        public string NumeroDeOperacao
        {
            get { return this.numeroDeOperacao; }
            set { this.numeroDeOperacao = value; }
        }

        public Int32 Controle
        {
            get { return this.controle; }
            set { this.controle = value; }
        }

        public string DescricaoDaMoedaDeGarantia
        {
            get { return this.descricaoDaMoedaDeGarantia; }
            set { this.descricaoDaMoedaDeGarantia = value; }
        }

        public int TipoDePercentual
        {
            get { return this.tipoDePercentual; }
            set { this.tipoDePercentual = value; }
        }

        public DateTime DataDeMovimento
        {
            get { return this.dataDeMovimento; }
            set { this.dataDeMovimento = value; }
        }

        public string CodigoMovimento
        {
            get { return this.codigoMovimento; }
            set { this.codigoMovimento = value; }
        }

        public int CodGarantidor
        {
            get { return this.codGarantidor; }
            set { this.codGarantidor = value; }
        }

        public string NomeCliGarantia
        {
            get { return this.nomeCliGarantia; }
            set { this.nomeCliGarantia = value; }
        }

        public string CodIntegracaoGara
        {
            get { return this.codIntegracaoGara; }
            set { this.codIntegracaoGara = value; }
        }

        public string TipoProprietario
        {
            get { return this.tipoProprietario; }
            set { this.tipoProprietario = value; }
        }

        public string DescricaoIndexador
        {
            get { return this.descricaoIndexador; }
            set { this.descricaoIndexador = value; }
        }

        public string SimboloTpPercentual
        {
            get { return this.simboloTpPercentual; }
            set { this.simboloTpPercentual = value; }
        }

        /// <summary>
        /// With IndexadorMoeda "IDX" and DescricaoIndexador "Moeda" this gives "IDX - Moeda". A
        /// null or empty description gives IndexadorMoeda alone, which may itself be null.
        /// </summary>
        public string CodDescricaoIndexador
        {
            get
            {
                if (!string.IsNullOrEmpty(this.DescricaoIndexador))
                    return this.IndexadorMoeda + " - " + this.DescricaoIndexador;

                return this.IndexadorMoeda;
            }
        }

        /// <summary>
        /// The pattern groups thousands and always keeps at least one integer digit and two
        /// decimals, using the current culture's separators. For example, 1234.5 gives "1,234.50"
        /// under an English culture and "1.234,50" under Brazilian Portuguese, and 0.5 gives
        /// "0.50".
        /// </summary>
        public string ValorDescricao
        {
            get
            {
                switch (this.Sobre)
                {
                    // Only these four bases carry the indexer description as a prefix; a null
                    // description still leaves the separating space, as in " 10.00".
                    case TiposGarantiaSobre.ValorBem:
                    case TiposGarantiaSobre.ValorBruto:
                    case TiposGarantiaSobre.ValorFinanciado:
                    case TiposGarantiaSobre.Digitado:
                        return this.DescricaoIndexador + " " + Valor.ToString("###,###,##0.00");
                    // NaoDefinido and any other Sobre value show the bare number.
                    default:
                        return Valor.ToString("###,###,##0.00");
                }
            }
        }

        /// <summary>
        /// Formats the quote with the same pattern as ValorDescricao but with no indexer prefix.
        /// </summary>
        public string CotacaoDescricao
        {
            get
            {
                return cotacaoValor.ToString("###,###,##0.00");
            }
        }

        /// <summary>
        /// Zero or negative quantities yield an empty string rather than "0.00". A positive
        /// quantity is prefixed with the indexer description, so 2.5 with "Moeda" gives "Moeda
        /// 2.50".
        /// </summary>
        public string QtdMoedaDescricao
        {
            get
            {
                if (qtdMoeda > 0)
                    return this.descricaoIndexador + " " + qtdMoeda.ToString("###,###,##0.00");
                else
                    return string.Empty;
            }
        }

        public int Situacao { get; set; }

        public bool AltDefGar
        {
            get
            {
                return this.altDefGar;
            }
            set
            {
                this.altDefGar = value;
            }
        }

        #endregion Propriedades

        #region Metodos de Negocio

        /// <summary>
        /// Maps the codes "1" to "4" to the four bases; any other text, including null, empty or
        /// padded codes such as " 1", yields NaoDefinido.
        /// </summary>
        public static TiposGarantiaSobre ConverterTipoGarantiaSobre(string tipo)
        {
            switch (tipo)
            {
                case "1":
                    return TiposGarantiaSobre.ValorBem;
                case "2":
                    return TiposGarantiaSobre.ValorBruto;
                case "3":
                    return TiposGarantiaSobre.ValorFinanciado;
                case "4":
                    return TiposGarantiaSobre.Digitado;
                default:
                    return TiposGarantiaSobre.NaoDefinido;
            }
        }

        /// <summary>
        /// Matches the enum member names exactly and case-sensitively, so "valorbem" yields
        /// NaoDefinido.
        /// </summary>
        public static TiposGarantiaSobre ConverterTipoGarantiaSobreTexto(string tipo)
        {
            switch (tipo)
            {
                case "ValorBem":
                    return TiposGarantiaSobre.ValorBem;
                case "ValorBruto":
                    return TiposGarantiaSobre.ValorBruto;
                case "ValorFinanciado":
                    return TiposGarantiaSobre.ValorFinanciado;
                case "Digitado":
                    return TiposGarantiaSobre.Digitado;
                default:
                    return TiposGarantiaSobre.NaoDefinido;
            }
        }

        /// <summary>
        /// This is the inverse of the string overload for the four defined bases, so "3"
        /// round-trips through ValorFinanciado back to "3". NaoDefinido or any other value gives an
        /// empty string, which the string overload maps back to NaoDefinido.
        /// </summary>
        public static string ConverterTipoGarantiaSobre(TiposGarantiaSobre tipo)
        {
            switch (tipo)
            {
                case TiposGarantiaSobre.ValorBem:
                    return "1";
                case TiposGarantiaSobre.ValorBruto:
                    return "2";
                case TiposGarantiaSobre.ValorFinanciado:
                    return "3";
                case TiposGarantiaSobre.Digitado:
                    return "4";
                default:
                    return string.Empty;
            }
        }
        #endregion Metodos de Negocio

        /// <summary>
        /// Orders ascending by Numero only, so guarantees with equal numbers compare as equal
        /// whatever their other fields. A null argument throws NullReferenceException, because
        /// obj.numero is read directly.
        /// </summary>
        public int CompareTo(Garantia obj)
        {
            return this.numero.CompareTo(obj.numero);
        }
    }
}
