namespace TELVOVIO.Dados
{
    /// <summary>
    /// Tipos de autenticação para requisitar informações do usuário e senha
    /// </summary>
    /// <remarks>
    /// Desta forma adicionando opções aqui, basta incluir o código do novo modelo 
    /// na classe Modelo da DLL JDFunLib.DLL para utilizar a nova forma de 
    /// autenticação.
    /// </remarks>
    public class TiposDeRecuperacaoUsuarioSenhaBase
    {
        /// <summary>
        /// Autenticação que será feita como no modelo IXDALIX.
        /// </summary>
        /// <remarks>
        /// Vai ler do antigo registro windows adaptado para versão do .NET 
        /// </remarks>
        public const string AutenticacaoModeloIXDALIXRegistroWindows = "IXDALIX";

        /// <summary>
        /// Autenticação que irá ser realizada semelhante ao modelo IXDALIX.
        /// </summary>
        /// <remarks>
        /// Vai ler do arquivo web.config do MBS
        /// </remarks>
        public const string AutenticacaoModeloMBSGalrator = "MBS";

        /// <summary>
        /// Autenticação através da função FIGC.FI_IniLer.
        /// </summary>
        /// <remarks>
        /// Onde o algoritmo criptografa o usuário e senha em memória
        /// dessa forma será aberto a partir de qualquer local que tenha o arquivo 
        /// FIGC.DLL na pasta do aplicativo. Com nome da seção [WINREG] e variável 
        /// SSCRIPT128BITS no arquivo senhaMu.ini. A Usuário será obtido 
        ///  na variável USUCOMPARTILHADO.
        /// doc: 
        /// CRIPTOGRAFIA EM MEMÓRIA:<br/>
        /// arquivo FICG.dll tem as funções que criptografam em memória, bastando 
        /// preencher as variáveis globais da de entrada e de saída (FI_CriptograImagem - onde passa o caminho do arquivo 
        /// para resolver a variável interna IS_DESCRIPTOGRAFAARQ, caso for passado 
        /// um caminho no formato (ex:\\servidor\caminho\senhaMU.ini), este será atribuido para variável
        /// interna IS_DESCRYPTOGRAFAARQ, caso contrário será feito o Concat do caminho (onde
        /// roda o programa) mais o nome do arquivo passado como parametro ao método. <br/>
        /// </remarks>  
        public const string AutenticacaoModeloFuncaoInfIniSenhaCripChave128bits = "WINREG";

        /// <summary>
        /// Autenticação através da função FIGC.FI_IniLer.
        /// </summary>
        /// <remarks>
        /// Onde o algoritmo criptografa o usuário e senha em memória
        /// dessa forma será aberto a partir de qualquer local que tenha o arquivo 
        /// FIGC.DLL na pasta do aplicativo. Com nome da seção [WINREG] e variável 
        /// SGAMD5 no arquivo senhaMu.ini. A Usuário será obtido 
        ///  na variável USUCOMPARTILHADO.
        /// </remarks>
        public const string AutenticacaoModeloFuncaoInfIniGCrip2 = "FI";

        /// <summary>
        /// Autenticação através da função FIGC.FI_AmbienteIni.
        /// </summary>
        /// <remarks>
        /// Onde o algoritmo criptografa o usuário e senha em memória
        /// dessa forma será aberto a partir de qualquer local que tenha o arquivo 
        /// FIGC.DLL na pasta do aplicativo. Com nome da seção [WINREG] e variável 
        /// USUSENHAGAMD5 no arquivo ambinte.ini. A Usuário será obtido 
        ///  na variável USUCOMPARTILHADO.
        /// </remarks>
        public const string AutenticacaoModeloFuncaoInfAmbiente = "AMBIENTE";

        /// <summary>
        /// Autenticaçao através de uma interface externa
        /// </summary>
        /// <remarks>
        /// A interface externa sera carregada pela dll 
        /// arquivoseguranca.dll
        /// </remarks>
        public const string AutenticacaoModeloFuncaoIntExterna = "EXTERNO";
    }

}
