using System;
using System.Collections.Generic;

namespace TELVOVIO.Modulos.DML
{
    /// <summary>
    /// Marked serializable, so every field type, including the nested Originacao and the other DML
    /// types held here, must also be serializable, or serialising a Usuario will fail.
    /// </summary>
    [Serializable()]
    public class Usuario
    {
        /// <summary>
        /// Value exposed through FormatCodUsuario; changing it changes what every caller of that
        /// property receives.
        /// </summary>
        private const short C_FORMATO_CODUSUARIO = 5;

        //Campos        
        private TipoUsuario tipo;
        private string codigo;
        private string nomeLogin;
        private string nomeCompleto;
        private string grupo1;
        private string grupo2;
        private string grupo3;
        private string grupo4;
        private bool grupo1Ativo;
        private bool grupo2Ativo;
        private bool grupo3Ativo;
        private bool grupo4Ativo;
        private AcessoOrigens acessoOrigens;
        private TiposObservacoes tiposObs;
        private TiposAlcada alcadaAprovacao;
        private string fasesAcesso;
        private string fasesVisu;
        private bool bloqueiaManual;
        private TiposAlcada alcadaReprovar;
        private TiposAlcada alcadaVisualizar;
        private TiposAlcada alcadaPendenciar;
        private TipoUsuarioCadastro tipoCadastro;
        /// <summary>
        /// Held as double, so fractional limits are subject to binary floating-point rounding when
        /// compared.
        /// </summary>
        private double limiteAprovacao;
        private bool verObservacao;
        private CpfCnpj cpfCnpj;
        private string numeroMatricula;
        /// <summary>
        /// Only DateTime values are stored; the shown code applies no check that the start comes
        /// before HorarioFim.
        /// </summary>
        private DateTime horarioInicio;
        private DateTime horarioFim;
        private StatusUsuario statusUsuario;
        private string usuarioResponsavel;
        private bool controlador;
        private TipoVisualizacao tipoVisualizacao;
        private Originacao origens;
        private string codOrg1;
        private string codOrg2;
        private string codOrg3;
        private string codOrg4;
        private string codOrg5;
        private string codOrg6;
        private int validadeDias;
        private int nrAcessos;
        private DateTime dataExpiracao;
        private bool usuarioAtivo;
        /// <summary>
        /// Kept as a plain string field and serialised along with the rest of the object.
        /// </summary>
        private string senha;
        private bool alteracaoSenha;
        private bool mostrarLista;
        private string obsMotiBloqueio;
        private DateTime dataCadastro;
        private DateTime dataUltAlteracao;
        private DateTime dataBloqueio;
        private bool usuarioSelecionado;
        private string rotinaCadastro;
        private string email;
        private string operador;
        private bool usuarioDesligado;
        private string sistemaGravacao;
        private string origem3Master;
        private bool criaOperadorAutomatico;
        private bool utilizavalidacaoToken;
        private bool modoAdministrador;
        private string usuarioCadastro;
        private string usuarioUltimaManutencao;
        private DateTime dataUltimaManutencao;
        private bool utilizaMaster;
        private string descPromotoraPrinc;

        //Propriedades
        /// <summary>
        /// Indica se a fonte do login é interna ou externa
        /// </summary>
        public TipoUsuario Tipo
        {
            get { return tipo; }
            set { tipo = value; }
        }


        /// <summary>
        /// Código de identificação do usuário no QStore
        /// </summary>
        public string Codigo
        {
            get { return codigo; }
            set { codigo = value; }
        }


        /// <summary>
        /// Código de identificação do usuário no Windows
        /// </summary>
        public string NomeLogin
        {
            get { return nomeLogin; }
            set { nomeLogin = value; }
        }


        /// <summary>
        /// Nome do usuário
        /// </summary>
        public string NomeCompleto
        {
            get { return nomeCompleto; }
            set { nomeCompleto = value; }
        }


        /// <summary>
        /// Agrupamento extra de usuário
        /// </summary>
        public string Grupo1
        {
            get { return grupo1; }
            set { grupo1 = value; }
        }


        /// <summary>
        /// Agrupamento extra de usuário
        /// </summary>
        public string Grupo2
        {
            get { return grupo2; }
            set { grupo2 = value; }
        }


        /// <summary>
        /// Agrupamento extra de usuário
        /// </summary>
        public string Grupo3
        {
            get { return grupo3; }
            set { grupo3 = value; }
        }


        /// <summary>
        /// Agrupamento extra de usuário
        /// </summary>
        public string Grupo4
        {
            get { return grupo4; }
            set { grupo4 = value; }
        }

        /// <summary>
        /// Indica se o grupo 1 foi selecionado 
        /// </summary>
        public bool Grupo1Ativo
        {
            get { return grupo1Ativo; }
            set { grupo1Ativo = value; }
        }

        /// <summary>
        /// Indica se o grupo 2 foi selecionado 
        /// </summary>
        public bool Grupo2Ativo
        {
            get { return grupo2Ativo; }
            set { grupo2Ativo = value; }
        }

        /// <summary>
        /// Indica se o grupo 3 foi selecionado 
        /// </summary>
        public bool Grupo3Ativo
        {
            get { return grupo3Ativo; }
            set { grupo3Ativo = value; }
        }

        /// <summary>
        /// Indica se o grupo 4 foi selecionado 
        /// </summary>
        public bool Grupo4Ativo
        {
            get { return grupo4Ativo; }
            set { grupo4Ativo = value; }
        }

        /// <summary>
        /// Indica os acessos à Origens
        /// </summary>
        public AcessoOrigens AcessoOrigens
        {
            // Created on first read so callers never receive null, even after the setter was given
            // null or the object was built without this member set. The next read after a null
            // assignment returns a fresh empty instance.
            get {
                if (acessoOrigens == null)
                {
                    acessoOrigens = new DML.AcessoOrigens();   
                }
                return acessoOrigens; 
            }
            set { acessoOrigens = value; }
        }

        /// <summary>
        /// Indica quais tipos de observações o usuário pode visualizar
        /// </summary>
        public TiposObservacoes TiposObs
        {
            get
            {
                // Same lazy creation as AcessoOrigens: the getter never returns null, so assigning
                // null only resets it to a new empty instance on the next read.
                if (tiposObs == null)
                {
                    tiposObs = new DML.TiposObservacoes();
                }
                return tiposObs;
            }
            set { tiposObs = value; }
        }

        /// <summary>
        /// Read-only static view of C_FORMATO_CODUSUARIO, currently 5.
        /// </summary>
        public static short FormatCodUsuario
        {
            get
            {  return C_FORMATO_CODUSUARIO; }
        }

        /// <summary>
        /// Nivel de alçada em que o usuário pode aprovar e recusar uma proposta
        /// </summary>
        public TiposAlcada AlcadaAprovacao
        {
            get { return alcadaAprovacao; }
            set { alcadaAprovacao = value; }
        }


        /// <summary>
        /// Fases de acesso a proposta
        /// </summary>
        public string FasesAcesso
        {
            get { return fasesAcesso; }
            set { fasesAcesso = value; }
        }

        /// <summary>
        /// Indica se o usuário pode bloquear a esteira com um usuario de nivel de Alçada mais baixo utilizando o bloqueio manual.
        /// </summary>
        public bool BloqueiaManual
        {
            get { return bloqueiaManual; }
            set { bloqueiaManual = value; }
        }

        /// <summary>
        /// Fases que o usuário pode visualizar.
        /// </summary>
        public string FasesVisu
        {
            get { return fasesVisu; }
            set { fasesVisu = value; }
        }

        /// <summary>
        /// Nivel de alçada em que o usuário pode reprovar uma proposta, caso seja null idica que ele pode reprovar em todos
        /// </summary>
        public TiposAlcada AlcadaReprovar
        {
            get { return alcadaReprovar; }
            set { alcadaReprovar = value; }
        
        }
        /// <summary>
        /// Nivel de alçada em que o usuário pode visualizar uma proposta, caso seja null indica que ele pode visualizar em todos. Ate próximo nivel.
        /// </summary>
        public TiposAlcada AlcadaVisualizar
        {
            get { return alcadaVisualizar; }
            set {alcadaVisualizar = value; }
        
        }

        /// <summary>
        /// Nivel de alçada em que o usuário pode rejeitar uma proposta, caso seja null indica que ela ele pode rejeitar em todos
        /// </summary>
        public TiposAlcada AlcadaPendenciar
        {
            get { return alcadaPendenciar; }
            set { alcadaPendenciar = value; }
        }

        /// <summary>
        /// Alçada em que o usuário pode alterar a promotora seja null indica que ele pode alterar a promotora em todos os níveis
        /// </summary>
        public TiposAlcada AlcadaAlteracao { get; set; }

        /// <summary>
        /// Indica se o usuário e um usuario, grupo ou um supervisor
        /// </summary>
        public TipoUsuarioCadastro TipoCadastro
        {
            get { return tipoCadastro; }
            set { tipoCadastro = value; }

        }

        /// <summary>
        /// Indica valor máximo aprovado pelo usuário
        /// </summary>
        public double LimiteAprovacao
        {
            get { return limiteAprovacao; }
            set { limiteAprovacao = value; }
        }

        /// <summary>
        /// Indica se a tela de pendência será exibida para efetuar uma observação antes de aprovar ou refusar a utilização dessa
        /// configuração pode ser anulada caso o cliete esteja usando observação obrigatória
        /// </summary>
        public bool VerObservacao
        {
            get { return verObservacao; }
            set { verObservacao = value; }
        }

        /// <summary>
        /// CPF ou CNPJ do Usuário
        /// </summary>
        public CpfCnpj CpfCnpj
        {
            get
            {
                // Lazily created like the other nested objects here, so the getter never yields
                // null.
                if (cpfCnpj == null)
                {
                    cpfCnpj = new DML.CpfCnpj();
                }
                return cpfCnpj; }
            set { cpfCnpj = value; }
        }

        /// <summary>
        /// Indica a matricula do usuário na empresa
        /// </summary>
        public string NumeroMatricula
        {
            get { return numeroMatricula; }
            set { numeroMatricula = value; }
        }

        /// <summary>
        /// Indica o horário inicial de acesso ao sistema
        /// </summary>
        public DateTime HorarioInicio
        {
            get { return horarioInicio; }
            set { horarioInicio = value; }
        }

        /// <summary>
        /// Indica o horario limite para acesso ao sistema
        /// </summary>
        public DateTime HorarioFim
        {
            get { return horarioFim; }
            set { horarioFim = value; }
        }

        /// <summary>
        /// Indica se o usuário esta Ativo, Inativo ou Pendente
        /// </summary>
        public StatusUsuario StatusUsuario
        {
            get { return statusUsuario; }
            set { statusUsuario = value; }
        }
  
        /// <summary>
        /// Indica o login de quem é o usuário reponsável.
        /// </summary>
        public string UsuarioResponsavel
        {
            get { return usuarioResponsavel; }
            set { usuarioResponsavel = value; }
        }

        /// <summary>
        /// Indica se o usuário pode controlar o login de outros usuários
        /// </summary>
        public bool Controlador
        {
            get { return controlador; }
            set { controlador = value; }
        }

        /// <summary>
        /// Indica que tipo de visualização ele tem em relação às propostas. Pode ver todas, no máximo o próprio  ou uma determinada Fase
        /// </summary>
        public TipoVisualizacao TipoVisualizacao
        {
            get { return tipoVisualizacao; }
            set { tipoVisualizacao = value; }
        }

        /// <summary>
        /// Lista as origens que um usuário tem Acesso
        /// </summary>
        public Originacao Origens
        {
            // Unlike AcessoOrigens, TiposObs and CpfCnpj, this getter does not create an instance,
            // so it returns null until a value is assigned.
            get { return origens; }
            set { origens = value; }
        }

        /// <summary>
        /// Origem 1 que o usuario tem acesso
        /// </summary>
        public string CodOrigem1
        {
            get { return codOrg1; }
            set { codOrg1 = value; }
        }

        /// <summary>
        /// Origem 2 que o usuario tem acesso
        /// </summary>
        public string CodOrigem2
        {
            get { return codOrg2; }
            set { codOrg2 = value; }
        }

        /// <summary>
        /// Origem 3 que o usuario tem acesso
        /// </summary>
        public string CodOrigem3
        {
            get { return codOrg3; }
            set { codOrg3 = value; }
        }

        /// <summary>
        /// Origem 4 que o usuario tem acesso
        /// </summary>
        public string CodOrigem4
        {
            get { return codOrg4; }
            set { codOrg4 = value; }
        }

        /// <summary>
        /// Origem 5 que o usuario tem acesso
        /// </summary>
        public string CodOrigem5
        {
            get { return codOrg5; }
            set { codOrg5 = value; }
        }

        /// <summary>
        /// Origem 6 que o usuario tem acesso
        /// </summary>
        public string CodOrigem6
        {
            get { return codOrg6; }
            set { codOrg6 = value; }
        }

        /// <summary>
        /// Validade da senha em dias
        /// </summary>
        public int ValidadeDias
        {
            get { return validadeDias; }
            set { validadeDias = value; }
        }

        /// <summary>
        /// Número de acessos que o usuário tem ao sistema
        /// </summary>
        public int NrAcessos
        {
            get { return nrAcessos; }
            set { nrAcessos = value; }
        }

        /// <summary>
        /// Data de expiração do usuário
        /// </summary>
        public DateTime DataExpiracao
        {
            get { return dataExpiracao; }
            set { dataExpiracao = value; }
        }

        /// <summary>
        /// Indica se o usuário está ativo
        /// </summary>
        public bool UsuarioAtivo
        {
            get { return usuarioAtivo; }
            set { usuarioAtivo = value; }
        }

        /// <summary>
        /// Senha de acesso ao sistema do usuário
        /// </summary>
        public string Senha
        {
            get { return senha; }
            set { senha = value; }
        }

        /// <summary>
        /// Indica se o usuário deve alterar sua senha ao efetuar o login
        /// </summary>
        public bool AlteracaoSenha
        {
            get { return alteracaoSenha; }
            set { alteracaoSenha = value; }
        }

       /// <summary>
       /// Indica se no menu de contratos aprovados será exibida a lista
       /// </summary>
        public bool MostrarListaAprov
        {
            get { return mostrarLista; }
            set { mostrarLista = value; }
        }

        /// <summary>
        /// Descrição do motivo do bloqueio do usuário
        /// </summary>
        public string ObservacaoMotivoBloqueio
        {
            get { return obsMotiBloqueio; }
            set { obsMotiBloqueio = value; }
        }

        /// <summary>
        /// Data do cadastro do usuário
        /// </summary>
        public DateTime DataCadastro
        {
            get { return dataCadastro; }
            set { dataCadastro = value; }
        }

        /// <summary>
        /// Data da última alteração do usuário
        /// </summary>
        public DateTime DataUltAlteracao
        {
            get { return dataUltAlteracao; }
            set { dataUltAlteracao = value; }
        }

        /// <summary>
        /// Data do bloqueio do usuário
        /// </summary>
        public DateTime DataBloqueio
        {
            get { return dataBloqueio; }
            set { dataBloqueio = value; }
        }


        /// <summary>
        /// Indica se o usuário continuará selecionado no controle de bloquear usuário
        /// </summary>
        public bool Selecionado
        {
            get { return usuarioSelecionado; }
            set { usuarioSelecionado = value; }
        }

        /// <summary>
        /// Nome da rotina do sistema que indica em qual parte do sistema foi feito o cadastro
        /// </summary>
        public string RotinaCadastro
        {
            get { return rotinaCadastro; }
            set { rotinaCadastro = value; }
        }

        /// <summary>
        /// e-mail do usuário
        /// </summary>
        public string Email
        {
            get { return email; }
            set { email = value; }
        }

        /// <summary>
        /// Indica qual é o operador do usuário
        /// </summary>
        public string Operador
        {
            get { return operador; }
            set { operador = value; }
        }

        /// <summary>
        /// Indica se o usuário foi desligado
        /// </summary>
        public bool UsuarioDesligado
        {
            get { return usuarioDesligado; }
            set { usuarioDesligado = value; }
        }

        /// <summary>
        /// Indica qual sistema efetuou a gravação do usuário
        /// </summary>
        public string SistemaGravacao
        {
            get { return sistemaGravacao; }
            set { sistemaGravacao = value; }
        }

        /// <summary>
        /// Indica a origem 3 de acesso caso o usuário tenha acesso somente a uma Origem3
        /// </summary>
        public string Origem3Master
        {
            get { return origem3Master; }
            set { origem3Master = value; }
        }

        /// <summary>
        /// Indica se o sistema deve cadastrar um operador as ediçoẽs de origem 2 e 3
        /// </summary>
        public bool CriaOperadorAutomatico
        {
            get { return criaOperadorAutomatico; }
            set { criaOperadorAutomatico = value; }
        }

        /// <summary>
        /// Indica o tipo de Autenticaçao do usuário
        /// </summary>
        public string TipoAutenticacao { get; set; }

        /// <summary>
        /// Indica se deve utilizar a validação de Crachá
        /// </summary>
        public bool UtilizaValidacaoToken
        {
            get { return utilizavalidacaoToken; }
            set { utilizavalidacaoToken = value; }
        }

        /// <summary>
        /// Indica se o usuário está no modo Administrador
        /// </summary>
        public bool ModoAdministrador
        {
            get { return modoAdministrador; }
            set { modoAdministrador = value; }
        }
 
        /// <summary>
        /// Indica o código do usuário que efetuou o cadastro el
        /// </summary>
        public string UsuarioCadastro
        {
            get { return usuarioCadastro; }
            set { usuarioCadastro = value; }
        }

        /// <summary>
        /// Indica o código do usuário que en fetuou a ùltima manutenção
        /// </summary>
        public string UsuarioUltimaManutencao
        {
            get { return usuarioUltimaManutencao; }
            set { usuarioUltimaManutencao = value; }
        }

        /// <summary>
        /// Indica a data na qual foi efetuado a última manutenção do usuário
        /// </summary>
        public DateTime DataUltimaManutencao
        {
            get { return dataUltimaManutencao; }
            set { dataUltimaManutencao = value; }
        }

        /// <summary>
        /// Indica se o usuário utiliza o controle de master
        /// </summary>
        public bool UtilizaMaster
        {
            get { return utilizaMaster; }
            set { utilizaMaster = value; }
        }

        /// <summary>
        /// Desricao da promotora principal relacionada ao usuário.
        /// </summary>
        public string DescPromotoraPrinc
        {
            get { return descPromotoraPrinc; }
            set { descPromotoraPrinc = value; }
        }

        /// <summary>
        /// Parser para retornar o Enum TipoUsuarioCadastro
        /// Caso não encontre retorna Enum.NaoDefinido
        /// </summary>
        /// <param name="pTipo"></param>
        /// <returns></returns>
        public static TipoUsuarioCadastro ConverterTipoUsuarioCadastro(string pTipo)
        {
            // A switch on a string with no matching case returns the default branch, so null and
            // empty input give NaoDefinido without throwing. Matching is case-sensitive: "u" is
            // not "U".
            switch (pTipo) { 
                case "U":
                    return TipoUsuarioCadastro.Usuario;
                case "G":
                    return TipoUsuarioCadastro.Grupo;
                case "S":
                    return TipoUsuarioCadastro.Supervisor;
                case "O":
                    return TipoUsuarioCadastro.OrigemSupervisor;
                default:
                    return TipoUsuarioCadastro.NaoDefinido;
            }
        }

        /// <summary>
        /// Parser para converter o Enum em String, utilizado para inserir dados no Oracle
        /// </summary>
        /// <returns></returns>
        public static string ConverterTipoUsuarioCadastro(TipoUsuarioCadastro pTipo)
        {
            // Inverse of the string overload. Round trips hold for the four named types;
            // NaoDefinido and any other value become an empty string, which the string overload
            // turns back into NaoDefinido.
            switch (pTipo)
            {
                case (TipoUsuarioCadastro.Usuario):
                    return "U";
                case (TipoUsuarioCadastro.Grupo):
                    return "G";
                case (TipoUsuarioCadastro.Supervisor):
                    return "S";
                case (TipoUsuarioCadastro.OrigemSupervisor):
                    return "O";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Parser para retornar o enum StatusUsuario
        /// </summary>
        /// <param name="pTipo"></param>
        /// <returns></returns>
        public static StatusUsuario ConverterStatusUsuario(string pTipo)
        {
            switch (pTipo)
            {
                case "P":
                    return DML.StatusUsuario.Pendente;
                case "I":
                    return DML.StatusUsuario.Inativo;
                case "A":
                    return DML.StatusUsuario.Ativo;
                default:
                    return DML.StatusUsuario.NaoDefinido;
            }
        }

        /// <summary>
        /// Parser para converter Enum StatusUsuario em String
        /// </summary>
        /// <param name="pTipo"></param>
        /// <returns></returns>
        public static string ConverterStatusUsuario(StatusUsuario pTipo)
        {
            // NaoDefinido and unlisted values are written as an empty string, which
            // ConverterStatusUsuario(string) reads back as NaoDefinido.
            switch (pTipo)
            {
                case DML.StatusUsuario.Ativo:
                    return "A";
                case DML.StatusUsuario.Inativo:
                    return "I";
                case DML.StatusUsuario.Pendente:
                return "P";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Parser para converter Enum TipoVisualizacao
        /// </summary>
        /// <param name="pTipo"></param>
        /// <returns></returns>
        public static string ConverterTipoVisualizacao(TipoVisualizacao pTipo)
        {
            // Unknown values fall back to "T" instead of an empty string, unlike the other
            // converters in this class. Any unrecognised visualisation type is therefore stored as
            // Todas.
            switch (pTipo)
            {
                case DML.TipoVisualizacao.Todas:
                    return "T";
                case DML.TipoVisualizacao.Nenhuma:
                    return "N";
                case DML.TipoVisualizacao.ProprioUsuario:
                    return "P";
                case DML.TipoVisualizacao.Fase:
                    return "F";
                default:
                    return "T";
            }
        }

        /// <summary>
        /// Parser para converter TipoVisualizacao de String para o Enum
        /// </summary>
        /// <param name="pTipo"></param>
        /// <returns></returns>
        public static TipoVisualizacao ConverterTipoVisualizacao(string pTipo)
        {
            // Any unrecognised code, including null or an empty string, becomes Todas. A record
            // with a missing code is thus read with the widest visibility, and a round trip of an
            // unknown value does not report that it was unknown.
            switch (pTipo)
            {
                case "T":
                    return DML.TipoVisualizacao.Todas;
                case "F":
                    return DML.TipoVisualizacao.Fase;
                case "N":
                    return DML.TipoVisualizacao.Nenhuma;
                case "P":
                    return DML.TipoVisualizacao.ProprioUsuario;
                default:
                    // Matches the fallback of the enum-to-string overload, so both directions
                    // agree on Todas as the default.
                    return DML.TipoVisualizacao.Todas;
            }
        }

        /// <summary>
        /// Parser para converter de int para alçada, caso o valor seja menor que 1 ou maior que 9 retorna NaoDefinido
        /// </summary>
        /// <param name="pTipo"></param>
        /// <returns></returns>
        public static TiposAlcada ConverterTiposAlcada(int pTipo)
        {
            // Only 1 through 9 are cast to TiposAlcada; zero, negatives and anything above 9
            // collapse to NaoDefinido. The cast on the next branch relies on the enum members
            // Alcada1..Alcada9 carrying the numeric values 1..9, so renumbering the enum would
            // silently change every converted level. Example: 3 becomes Alcada3, 12 becomes
            // NaoDefinido.
            if (pTipo <= 0 || pTipo>9)
            {
                return TiposAlcada.NaoDefinido;
            }
            else
            {
               return (TiposAlcada)pTipo;
            }
        }
        /// <summary>
        /// Retorna a descrição da Alçada utilizada no sistema
        /// </summary>
        /// <param name="pTipo"></param>
        /// <returns></returns>
        public static string ConverterAlcada(TiposAlcada pTipo)
        {
            // NaoDefinido maps to an empty string, while any value outside the listed members
            // falls to the default and yields "0". A level built by casting an int outside 0..9
            // therefore stores as "0", not "", so the two unknown cases are not interchangeable
            // when read back.
            switch (pTipo)
            {
                case TiposAlcada.NaoDefinido:
                    return "";
                case TiposAlcada.Alcada1:
                    return "1";
                case TiposAlcada.Alcada2:
                    return "2";
                case TiposAlcada.Alcada3:
                    return "3";
                case TiposAlcada.Alcada4:
                    return "4";
                case TiposAlcada.Alcada5:
                    return "5";
                case TiposAlcada.Alcada6:
                    return "6";
                case TiposAlcada.Alcada7:
                    return "7";
                case TiposAlcada.Alcada8:
                    return "8";
                case TiposAlcada.Alcada9:
                    return "9";
                // Reached only by values that are not a named member, since NaoDefinido has its
                // own case above.
                default:
                    return "0";
            }


        }

        /// <summary>
        /// Retorna Enum equivalente ao valor utilizado
        /// </summary>
        /// <param name="pTipo"></param>
        /// <returns></returns>
        public static TipoUsuario ConverterTipoUsuario(string pTipo)
        {
            // Null, empty or unknown codes give NaoDefinido.
            switch (pTipo)
            {
                case "E":
                    return TipoUsuario.Externo;
                case "I":
                    return TipoUsuario.Interno;
                default:
                    return TipoUsuario.NaoDefinido;
            }
        }

        /// <summary>
        /// Inverse of the string overload; NaoDefinido and unlisted values become an empty string.
        /// </summary>
        public static string ConverterTipoUsuario(TipoUsuario pTipo)
        {
            switch (pTipo)
            {
                case (TipoUsuario.Interno):
                    return "I";
                case (TipoUsuario.Externo):
                    return "E";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Origens de acesso do usuário
        /// </summary>
        [Serializable()]
        public class Originacao
        {
            public string Origem1 { get; set; }
            public string Origem2 { get; set; }
            public string Origem3 { get; set; }
            public string Origem4 { get; set; }
            public string Origem5 { get; set; }
            public string Origem6 { get; set; }
        }
    }

    /// <summary>
    /// Serializable list of users. It adds no members of its own; the second constructor copies the
    /// elements of the given list into a new list.
    /// </summary>
    [Serializable()]
    public class ListaUsuarios : List<Usuario>
    {
        public ListaUsuarios() :base() { }
        /// <summary>
        /// The base List constructor throws when pList is null, so callers must pass an existing
        /// list.
        /// </summary>
        public ListaUsuarios(List<Usuario> pList):base(pList) { }
    }
}
