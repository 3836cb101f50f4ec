namespace TELVOVIO.Modulos.DML
{
    /// <summary>
    /// Classe que armazena os dados do cliente SUC que serão enviados para o backoffice
    /// </summary>
    [System.Serializable]
    public class ClienteSUC
    {
        #region Atributos

        /// <summary>
        /// Nullable so that "no code known" differs from code 0; XmlSerializer writes a null value
        /// as an empty element marked nil.
        /// </summary>
        private System.Nullable<int> codigoPessoa;
        private TipoCpfCnpj tipoPessoa;
        private string codigoAgencia;
        private string codigoPlataforma;
        private string codigoGerente;
        /// <summary>
        /// A DateTime is never null, so an unset registration date stays DateTime.MinValue and is
        /// still serialized.
        /// </summary>
        private System.DateTime dataCadastro;
        private DadosPessoais dadosPessoais;
        private Endereco endereco;
        private Endereco enderecoCorrespondencia;
        private DadoBancario dadoBancario;
        private TelefoneTipo telefone;
        private string codigoOrigem1;
        private string codigoOrigem2;
        private string codigoOrigem3;
        private string codigoOrigem4;
        private string codigoOrigem5;
        private string nomeConjuge;
        private string cpfCnPjConjuge;

        #endregion

        #region Propriedades

        /// <summary>
        /// Código da pessoa caso o cliente tenha acesso a essa informação
        /// </summary>
        public System.Nullable<int> CodigoPessoa
        {
            get { return codigoPessoa; }
            set { codigoPessoa = value; }
        }

        /// <summary>
        /// Tipo do CPF ou CNPJ usado
        /// </summary>
        public TipoCpfCnpj TipoPessoa
        {
            get { return tipoPessoa; }
            set { tipoPessoa = value; }
        }

        /// <summary>
        /// Código da agência do gerente responsável pelo cliente
        /// </summary>
        public string CodigoAgencia
        {
            get { return codigoAgencia; }
            set { codigoAgencia = value; }
        }

        /// <summary>
        /// Código da plataforma do cliente
        /// </summary>
        public string CodigoPlataforma
        {
            get { return codigoPlataforma; }
            set { codigoPlataforma = value; }
        }

        /// <summary>
        /// Código do gerente responsável pelo cliente
        /// </summary>
        public string CodigoGerente
        {
            get { return codigoGerente; }
            set { codigoGerente = value; }
        }

        /// <summary>
        /// Indica a data de cadastro do cliente
        /// </summary>
        public System.DateTime DataCadastro
        {
            get { return dataCadastro; }
            set { dataCadastro = value; }
        }

        /// <summary>
        /// Dados pessoais do cliente
        /// </summary>
        public DadosPessoais DadosPessoais
        {
            get
            {
                // Reading any of these nested objects creates an empty one, so even a plain read
                // fills the field and the serializer then writes an element with empty content
                // instead of leaving it out.
                if (this.dadosPessoais == null)
                {
                    this.dadosPessoais = new DadosPessoais();
                }
                return this.dadosPessoais;
            }
            set { this.dadosPessoais = value; }
        }

        /// <summary>
        /// Endereço residencial do cliente
        /// </summary>
        public Endereco Endereco
        {
            get
            {
                if (this.endereco == null)
                {
                    this.endereco = new Endereco();
                }
                return this.endereco;
            }
            set { this.endereco = value; }
        }

        /// <summary>
        /// Endereço de correspondência do cliente
        /// </summary>
        public Endereco EnderecoCorrespondencia
        {
            get
            {
                // The correspondence address is a separate instance from Endereco; changes to one
                // do not reach the other unless the same object is assigned to both.
                if (this.enderecoCorrespondencia == null)
                {
                    this.enderecoCorrespondencia = new Endereco();
                }
                return this.enderecoCorrespondencia;
            }
            set { this.enderecoCorrespondencia = value; }
        }

        /// <summary>
        /// Dados bancários do cliente
        /// </summary>
        public DadoBancario DadoBancario
        {
            get
            {
                if (this.dadoBancario == null)
                {
                    this.dadoBancario = new DadoBancario();
                }
                return this.dadoBancario;
            }
            set { this.dadoBancario = value; }
        }

        /// <summary>
        /// Telefone do cliente
        /// </summary>
        public TelefoneTipo Telefone
        {
            get
            {
                if (this.telefone == null)
                {
                    this.telefone = new TelefoneTipo();
                }
                return this.telefone;
            }
            set { this.telefone = value; }
        }

        /// <summary>
        /// Código da origem de nível 1
        /// </summary>
        public string CodigoOrigem1
        {
            // The five origin levels are plain strings with no check between them; a level can be
            // filled while a lower one is null.
            get { return this.codigoOrigem1; }
            set { this.codigoOrigem1 = value; }
        }

        /// <summary>
        /// Código da origem de nível 2
        /// </summary>
        public string CodigoOrigem2
        {
            get { return this.codigoOrigem2; }
            set { this.codigoOrigem2 = value; }
        }

        /// <summary>
        /// Código da origem de nível 3
        /// </summary>
        public string CodigoOrigem3
        {
            get { return this.codigoOrigem3; }
            set { this.codigoOrigem3 = value; }
        }

        /// <summary>
        /// Código da origem de nível 4
        /// </summary>
        public string CodigoOrigem4
        {
            get { return this.codigoOrigem4; }
            set { this.codigoOrigem4 = value; }
        }

        /// <summary>
        /// Código da origem de nível 5
        /// </summary>
        public string CodigoOrigem5
        {
            get { return this.codigoOrigem5; }
            set { this.codigoOrigem5 = value; }
        }

        /// <summary>
        /// Indica o nome do cônjuge do cliente
        /// </summary>
        public string NomeConjuge
        {
            get { return nomeConjuge; }
            set { nomeConjuge = value; }
        }

        /// <summary>
        /// Indica o CPF ou CNPJ do cônjuge do cliente
        /// </summary>
        public string CpfCnPjConjuge
        {
            // Kept as a string so leading zeros of a CPF or CNPJ survive; no format or type check
            // is made against TipoPessoa.
            get { return cpfCnPjConjuge; }
            set { cpfCnPjConjuge = value; }
        }

        #endregion
    }
}
