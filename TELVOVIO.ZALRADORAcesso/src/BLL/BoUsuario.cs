/*
 * Business layer for user accounts, working on a product type fixed at construction. Each public
 * method creates a new dispatcher for that product type and forwards the call to it, adding rules
 * and derived values around it. Lookups by code or by login also set an audit flag from the user's
 * groups and load the user's approval-level record. Inclusion and alteration write the user first,
 * then its groups, then its origins. The password-reset flow runs through
 * ValidarUsuarioEsqueciSenha, GerarTokenEsqueciMinhaSenha, EnviarEmailSenha and ValidarToken: the
 * token carries login, birth date, CPF, e-mail and issue time, and each field is checked against
 * the stored user.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using HtmlAgilityPack;
using TELVOVIO.ZALRADORAcesso.DAL;
using TELVOVIO.ZALRADORAcesso.DML;
using TELVOVIO.ZALRADORAcesso.DML.TiposAcesso;
using TELVOVIO.ZALRADORPadrao.Interfaces;
using TELVOVIO.Util.Tipos;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;

namespace TELVOVIO.ZALRADORAcesso.BLL
{
    /// <summary>
    /// The only instance state is the product type, and dispatchers are created fresh on every
    /// call, so one instance can serve any number of calls.
    /// </summary>
    public class BoUsuario : IExtrairDadosCSV
    {
        /// <summary>
        /// Product type handed to every dispatcher and nested BoUsuario this class creates; it
        /// cannot change after construction.
        /// </summary>
        private readonly TipoProduto _tipoAcessoProduto;

        public TipoProduto PTipoAcessoProduto => _tipoAcessoProduto;

        public BoUsuario(TipoProduto pTipoAcessoProduto)
        {
            _tipoAcessoProduto = pTipoAcessoProduto;
        }

        /// <summary>
        /// The url argument is not stored, so this overload leaves the object in the same state as
        /// the single-argument constructor.
        /// </summary>
        public BoUsuario(TipoProduto pTipoAcessoProduto, string url)
        {
            _tipoAcessoProduto = pTipoAcessoProduto;
        }

        /// <summary>
        /// Returns what the dispatcher returns, null included, after filling two derived fields on
        /// a found user.
        /// </summary>
        public Usuario ConsultarUsuario_Codigo(Int32 pCodigoUsuario)
        {
            var dispatcher = new DispatcherUsuario(_tipoAcessoProduto);
            var dt = dispatcher.ConsultarUsuario_Codigo(pCodigoUsuario);

            // Auditoria becomes true when at least one linked group has Auditoria set, for example
            // groups [false, true] give true; a null or empty group list leaves the loaded value
            // untouched.
            if(dt?.GruposUsuario?.Count > 0)
                dt.Auditoria = dt.GruposUsuario.Exists(x => x.Auditoria);

            // A null user or a CodigoAlcada of 0 or less skips the approval-level query; inside
            // the block dt is known to be non-null because its code was positive.
            if ((dt?.CodigoAlcada ?? 0) > 0)
            {
                DispatcherAlcadaEsteira alcadaDispatcher = new DispatcherAlcadaEsteira(_tipoAcessoProduto);
                dt.AlcadaUsuario = alcadaDispatcher.ConsultarAlcada(dt.CodigoAlcada);
            }

            return dt;
        }

        /// <summary>
        /// Unlike the lookups by code and by login, this one adds no audit flag or approval-level
        /// record.
        /// </summary>
        public Usuario ConsultarUsuario_CodExt(String pCodigoExterno)
        {
            var dispatcher = new DispatcherUsuario(_tipoAcessoProduto);
            return dispatcher.ConsultarUsuario_CodExt(pCodigoExterno);
        }

        /// <summary>
        /// Also used by ValidaNovaSenha, ValidarUsuarioEsqueciSenha, EnviarEmailSenha and
        /// ValidarToken to find a user by login, so those callers all see the enriched object.
        /// </summary>
        public Usuario ConsultarUsuario_Login(String pLogin)
        {
            var dispatcher = new DispatcherUsuario(_tipoAcessoProduto);
            var dt = dispatcher.ConsultarUsuario_Login(pLogin);

            // Here an empty, non-null group list still runs Exists, which yields false and
            // overwrites Auditoria; the by-code lookup skips empty lists instead.
            if (dt?.GruposUsuario != null)
            {
                dt.Auditoria = dt.GruposUsuario.Exists(x => x.Auditoria);
            }

            if ((dt?.CodigoAlcada ?? 0) > 0)
            {
                DispatcherAlcadaEsteira alcadaDispatcher = new DispatcherAlcadaEsteira(_tipoAcessoProduto);
                dt.AlcadaUsuario = alcadaDispatcher.ConsultarAlcada(dt.CodigoAlcada);
            }

            return dt;
        }

        public Usuarios ConsultarUsuario_CPF(String pCPF)
        {
            var dispatcher = new DispatcherUsuario(_tipoAcessoProduto);
            return dispatcher.ConsultarUsuario_CPF(pCPF);
        }

        public Usuarios ConsultarListaUsuarios(String pLoginUsuario)
        {
            var dispatcher = new DispatcherUsuario(_tipoAcessoProduto);
            return dispatcher.ConsultarListaUsuarios(pLoginUsuario);
        }

        public Usuarios ConsultarUsuariosEmail(String pEmail)
        {
            var dispatcher = new DispatcherUsuario(_tipoAcessoProduto);
            return dispatcher.ConsultarUsuariosEmail(pEmail);
        }

        /// <summary>
        /// Creates a user and returns its generated code, or 0 when none was returned. Login and
        /// name are stored upper-case. When possuiEnvioEmailCadastroUsuario is true, a reset link
        /// is e-mailed so the new user can set a password. Failures inside the try come back as a
        /// plain Exception whose message prefixes the original one.
        /// </summary>
        public Int32 IncluirUsuario(
            String pLogin,
            String pSenha,
            String pNomeUsu,
            String pCPF,
            DateTime pDataNascimento,
            TipoUsuario pTipoUsu,
            PerfilUsuario pPerfilUsuario,
            GruposUsuario pGrupoUsuario,
            TipoAcessoUsuario pTipoAcessoUsuario,
            String pEmail,
            Int32 pCodigoAlcada,
            Boolean pConsultaNaoPerturbeManual,
            Boolean pConsultaNaoPerturbeBase,
            String pCodigoExterno,
            Boolean pVisualizacaoPropria,
            String pLoginCadastro,
            OrigemUsuario pOrigens,
            bool pBloqueiaIP,
            string pPasswordResetCode = "",
            string pBaseUrl = "",
            string pCallbackUrl = "",
            string pTemplatePath = "",
            string pImageUrl = "",
            bool possuiEnvioEmailCadastroUsuario = false)
        {
            var dispatcher = new DispatcherUsuario(_tipoAcessoProduto);
            var origemDispatcher = new DispatcherOrigemUsuario(_tipoAcessoProduto);
            // ToUpper on a null pLogin or pNomeUsu throws NullReferenceException before any
            // database call.
            var dt = new Usuario
            {
                Login = pLogin.ToUpper(),
                NomeUsuario = pNomeUsu.ToUpper(),
                CPF = pCPF,
                DataNascimento = pDataNascimento,
                TipoUsuario = pTipoUsu,
                PerfilUsuario = pPerfilUsuario,
                TipoAcessoUsuario = pTipoAcessoUsuario,
                Email = pEmail,
                CodigoAlcada = pCodigoAlcada,
                ConsultaNaoPerturbeManual = pConsultaNaoPerturbeManual,
                ConsultaNaoPerturbeBase = pConsultaNaoPerturbeBase,
                CodigoExterno = pCodigoExterno,
                VisualizacaoPropria = pVisualizacaoPropria,
                BloqueiaIPAcesso = pBloqueiaIP
            };

            // These writes go through DadosCadastro and UsuSenha, so they expect both nested
            // objects to be non-null on a new Usuario.
            dt.DadosCadastro.UsuarioInclusao = pLoginCadastro;
            dt.UsuSenha.aSenha = pSenha;
            // Stays 0 if the dispatcher returns no positive code; group linking and the e-mail are
            // then skipped.
            var codigoUsuario = 0;

            try
            {
                codigoUsuario = dispatcher.IncluirUsuario(dt);

                // Groups are linked only once the user row exists, because the link needs the
                // generated code.
                if (codigoUsuario > 0)
                {
                    dispatcher.IncluirGruposVinculadosAoUsuario(codigoUsuario, pGrupoUsuario);

                    if (possuiEnvioEmailCadastroUsuario)
                    {
                        var tokenEsqueciMinhaSenha = GerarTokenEsqueciMinhaSenha(dt);
                        // With pBaseUrl "base" this yields
                        // base/account/reset-password?token=…&code=…&callbackUrl=…; each value is
                        // URL-encoded so '+', '/' and '=' from the Base64 token survive the query
                        // string.
                        var link = $"{pBaseUrl}/account/reset-password" +
                                   $"?token={System.Net.WebUtility.UrlEncode(tokenEsqueciMinhaSenha)}" +
                                   $"&code={System.Net.WebUtility.UrlEncode(pPasswordResetCode)}" +
                                   $"&callbackUrl={System.Net.WebUtility.UrlEncode(pCallbackUrl)}";

                        if (string.IsNullOrEmpty(link))
                            throw new Exception("Erro ao gerar e-mail de recuperação: Link vazio");

                        // The link goes into the HTML template, so '&' between parameters becomes
                        // &amp;, which the browser turns back into '&' when the link is followed.
                        link = HtmlEncoder.Default.Encode(link);

                        // The returned task is not awaited, so inclusion continues without waiting
                        // for the send. EnviarEmailSenha reports errors through its returned
                        // string, so send errors never reach the catch below.
                        EnviarEmailSenha(new EsqueciMinhaSenha()
                        {
                            Cpf = pCPF,
                            DataNascimento = pDataNascimento.ToString("dd/MM/yyyy"),
                            Email = pEmail,
                            Usuario = dt.Login
                        }, link, pTemplatePath, pImageUrl);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Erro na inclusão do Usuário. " + ex.Message);
            }

            // Origins are written after the try, one row per entry whose Codigo is not null, empty
            // or whitespace; they use codigoUsuario as it stands at this point.
            foreach (var origem in pOrigens.Origens)
            {
                if (!string.IsNullOrWhiteSpace(origem.Codigo))
                {
                    origemDispatcher.IncluirOrigemUsuario(codigoUsuario, origem.Tipo, origem.Codigo);
                }
            }
            
            return codigoUsuario;
        }

        /// <summary>
        /// Replaces the user's data, groups and origins. Groups and origins are deleted and then
        /// re-inserted from the arguments, so callers must pass the full desired sets, not just the
        /// changes.
        /// </summary>
        public void AlterarUsuario(
            Int32 pCodigoUsuario,
            String pLogin,
            String pSenha,
            String pCPF,
            String pNomeUsu,
            DateTime pDataNascimento,
            TipoUsuario pTipoUsu,
            PerfilUsuario pPerfilUsuario,
            GruposUsuario pGrupoUsuario,
            TipoAcessoUsuario pTipoAcessoUsuario,
            String pEmail,
            Int32 pCodigoAlcada,
            Boolean pConsultaNaoPerturbeManual,
            Boolean pConsultaNaoPerturbeBase,
            String pCodigoExterno,
            Boolean pVisualizacaoPropria,
            String pLoginAlteracao,
            OrigemUsuario pOrigens,
            bool pBloqueiaIP,
            String pIPlogado)
        {
            var dispatcher = new DispatcherUsuario(_tipoAcessoProduto);
            var origemDispatcher = new DispatcherOrigemUsuario(_tipoAcessoProduto);
            var dt = new Usuario();

            dt.Login = pLogin.ToUpper();
            dt.UsuSenha.aSenha = pSenha;
            dt.CPF = pCPF;
            dt.NomeUsuario = pNomeUsu.ToUpper();
            dt.DataNascimento = pDataNascimento;
            dt.TipoUsuario = pTipoUsu;
            dt.PerfilUsuario = pPerfilUsuario;
            dt.TipoAcessoUsuario = pTipoAcessoUsuario;
            dt.Email = pEmail;
            dt.CodigoAlcada = pCodigoAlcada;
            dt.ConsultaNaoPerturbeManual = pConsultaNaoPerturbeManual;
            dt.ConsultaNaoPerturbeBase = pConsultaNaoPerturbeBase;
            dt.CodigoExterno = pCodigoExterno;
            dt.VisualizacaoPropria = pVisualizacaoPropria;
            dt.DadosCadastro.UsuarioAlteracao = pLoginAlteracao;
            dt.BloqueiaIPAcesso = pBloqueiaIP;

            try
            {
                dispatcher.AlterarUsuario(dt, pIPlogado);
                // Deletion must come before insertion; in the reverse order the freshly inserted
                // links would be removed.
                dispatcher.ExcluirGruposVinculadosAoUsuario(pCodigoUsuario, pLoginAlteracao, pIPlogado);
                dispatcher.IncluirGruposVinculadosAoUsuario(pCodigoUsuario, pGrupoUsuario);
            }
            catch (Exception ex)
            {
                throw new Exception("Erro na alteração do Usuário. " + ex.Message);
            }

            // Origin clearing runs outside the try, so its failures keep their own exception type
            // instead of getting the "Erro na alteração" wrapper.
            origemDispatcher.ExcluirOrigemUsuario(pCodigoUsuario);

            foreach (var origem in pOrigens.Origens)
            {
                if (!string.IsNullOrWhiteSpace(origem.Codigo))
                {
                    origemDispatcher.IncluirOrigemUsuario(pCodigoUsuario, origem.Tipo, origem.Codigo);
                }
            }
        }

        /// <summary>
        /// Besides storing the new password, this sets the status to Ativo and stamps
        /// UltimaAlteracaoSenha with local DateTime.Now.
        /// </summary>
        public void AlterarSenha(String pLoginUsuario, String pSenha, String pIPlogado)
        {
            var dispatcher = new DispatcherUsuario(_tipoAcessoProduto);
            var dt = new Usuario();

            // Must run before the save, because it compares the candidate against the password
            // currently stored.
            ValidaNovaSenha(pLoginUsuario, pSenha);

            dt.Login = pLoginUsuario;
            dt.UsuSenha.aSenha = pSenha;
            dt.Status = TipoSituacao.Ativo;
            dt.UltimaAlteracaoSenha = DateTime.Now;

            dispatcher.AlterarSenha(dt, pIPlogado);
        }

        public void AlterarStatus(String pLogin, TipoSituacao pStatus, String pIPlogado)
        {
            var dispatcher = new DispatcherUsuario(_tipoAcessoProduto);
            dispatcher.AlterarStatus(pLogin, pStatus, pIPlogado);
        }

        public void AlterarUsuarioCodExt(String pLogin, String pCodigoExterno, String pIPlogado)
        {
            var dispatcher = new DispatcherUsuario(_tipoAcessoProduto);
            dispatcher.AlterarUsuarioCodExt(pLogin, pCodigoExterno, pIPlogado);
        }

        public void AceiteTermoResponsabilidade(String pLogin, String pIP)
        {
            var dispatcher = new DispatcherUsuario(_tipoAcessoProduto);
            dispatcher.AceiteTermoResponsabilidade(pLogin, pIP);
        }

        public Boolean ValidarOrigemAtiva(String pLoginUsuario)
        {
            var dispatcher = new DispatcherUsuario(_tipoAcessoProduto);
            return dispatcher.ValidarOrigemAtiva(pLoginUsuario);
        }

        /// <summary>
        /// The shared dispatcher query gets an empty external code and user code 0 here; the Cartao
        /// variants below pass real values for both. pStartRow and pMaxRows are forwarded
        /// unchanged.
        /// </summary>
        public Usuarios ConsultarUsuario_ListaPaginada(
            String pLoginUsuario,
            String pLogin,
            String pNome,
            String pCPF,
            TipoUsuario pTipoUsuario,
            Int32 pCodigoOrigem,
            String pStatus,
            Int32 pStartRow,
            Int32 pMaxRows)
        {
            var dispatcher = new DispatcherUsuario(_tipoAcessoProduto);
            return dispatcher.ConsultarUsuario_ListaPaginada(
                pLoginUsuario, string.Empty, 0, pLogin, pNome, pCPF, pTipoUsuario, pCodigoOrigem,
                pStatus, pStartRow, pMaxRows);
        }

        /// <summary>
        /// Counts rows with the same filters as ConsultarUsuario_ListaPaginada, so paging math
        /// holds only when both get identical filter arguments.
        /// </summary>
        public Int32 ConsultarUsuario_QtdListaPaginada(
            String pLoginUsuario,
            String pLogin,
            String pNome,
            String pCPF,
            TipoUsuario pTipoUsuario,
            Int32 pCodigoOrigem,
            String pStatus)
        {
            var dispatcher = new DispatcherUsuario(_tipoAcessoProduto);
            return dispatcher.ConsultarUsuario_QtdListaPaginada(
                pLoginUsuario, string.Empty, 0, pLogin, pNome, pCPF, pTipoUsuario, pCodigoOrigem, pStatus);
        }

        public Usuarios ConsultarUsuario_ListaPaginadaCartao(
            String pCodigoExterno,
            Int32 pCodigoUsuario,
            String pLoginUsuario,
            String pLogin,
            String pNome,
            String pCPF,
            TipoUsuario pTipoUsuario,
            Int32 pCodigoOrigem,
            String pStatus,
            Int32 pStartRow,
            Int32 pMaxRows)
        {
            var dispatcher = new DispatcherUsuario(_tipoAcessoProduto);
            return dispatcher.ConsultarUsuario_ListaPaginada(
                pLoginUsuario, pCodigoExterno, pCodigoUsuario, pLogin, pNome, pCPF, pTipoUsuario, pCodigoOrigem,
                pStatus, pStartRow, pMaxRows);
        }

        public Int32 ConsultarUsuario_QtdListaPaginadaCartao(
            String pCodigoExterno,
            Int32 pCodigoUsuario,
            String pLoginUsuario,
            String pLogin,
            String pNome,
            String pCPF,
            TipoUsuario pTipoUsuario,
            Int32 pCodigoOrigem,
            String pStatus)
        {
            var dispatcher = new DispatcherUsuario(_tipoAcessoProduto);
            return dispatcher.ConsultarUsuario_QtdListaPaginada(
                pLoginUsuario, pCodigoExterno, pCodigoUsuario, pLogin, pNome, pCPF, pTipoUsuario, pCodigoOrigem, pStatus);
        }

        public void AtualizarUltimoAcesso(string pLogin, DateTime pUltimoAcesso)
        {
            var dispatcher = new DispatcherUsuario(_tipoAcessoProduto);
            dispatcher.AtualizarUltimoAcesso(pLogin, pUltimoAcesso);
        }

        public DataSet GetDataSetToCSV(string pLoginUsuario)
        {
            var dispatcher = new DispatcherUsuario(_tipoAcessoProduto);
            return dispatcher.GetDataSetToCSV(pLoginUsuario);
        }

        /// <summary>
        /// Throws when the candidate equals the stored Senha exactly (ordinal, case-sensitive). If
        /// the login lookup returns null, reading Senha throws NullReferenceException.
        /// </summary>
        private void ValidaNovaSenha(string pLoginUsuario, string pSenha)
        {
            if (ConsultarUsuario_Login(pLoginUsuario).Senha.Equals(pSenha))
            {
                throw new Exception("A nova senha não pode ser igual a senhas anteriores.");
            }
        }

        /// <summary>
        /// Checks reset-form data in a fixed order: existence, CPF, e-mail, birth date. The first
        /// mismatch returns its message, and an empty message means everything matched. The user is
        /// returned on mismatches too; it is null only when the login is not found.
        /// </summary>
        public (Usuario, string) ValidarUsuarioEsqueciSenha(EsqueciMinhaSenha esqueciMinhaSenha)
        {
            var usuario = ConsultarUsuario_Login(esqueciMinhaSenha.Usuario);

            if (usuario == null || usuario.CodigoUsuario <= 0)
                return (null, "Usuário não encontrado");

            // Both CPFs pass through Trim and OnlyNumber before the comparison, so formatting that
            // OnlyNumber removes does not cause a mismatch.
            if (!esqueciMinhaSenha.Cpf.Trim().OnlyNumber().Equals(usuario.CPF.Trim().OnlyNumber()))
                return (usuario, "O cpf digitado é diferente do cadastrado para o usuário");

            // Trimmed but case-sensitive, so "A@x" and "a@x" count as different.
            if (!esqueciMinhaSenha.Email.Trim().Equals(usuario.Email.Trim()))
                return (usuario, "O e-mail informado é diferente do cadastrado");

            // Convert.ToDateTime parses with the current culture and throws FormatException on
            // text it cannot read; only the date parts are compared.
            if (Convert.ToDateTime(esqueciMinhaSenha.DataNascimento).Date != usuario.DataNascimento.Date)
                return (usuario, "A data de nascimento informada é diferente da cadastrada");

            return (usuario, string.Empty);
        }

        /// <summary>
        /// Builds "login|birthTicks|cpf|email|issueTicks" as UTF-8 and then Base64. ValidarToken
        /// splits on '|' and reads the fields by position, so the order must stay the same in both
        /// methods. A '|' inside the login or e-mail would shift the fields.
        /// </summary>
        public string GerarTokenEsqueciMinhaSenha(Usuario usuario)
        {
            // Midnight of the birth date is converted to UTC before its ticks are taken.
            // ValidarToken reverses this with ToLocalTime, so both must run in the same local time
            // zone for the date to round-trip.
            var dtNascimento = usuario.DataNascimento.Date.ToUniversalTime().Ticks;
            // Issue time in UTC ticks; ValidarToken measures the two-hour validity window from it.
            var dataHora = DateTime.Now.ToUniversalTime().Ticks;
            var dados = $"{usuario.Login}|" +
                        $"{dtNascimento}|" +
                        $"{usuario.CPF.Trim().OnlyNumber()}|" +
                        $"{usuario.Email}|" +
                        $"{dataHora}";

            return Convert.ToBase64String(Encoding.UTF8.GetBytes(dados));
        }

        /// <summary>
        /// Sends the reset e-mail over SMTP using sender settings from BoParametrosEmail. Returns
        /// an empty string on success and a message otherwise. Exceptions are caught and returned
        /// as message plus stack trace, never thrown.
        /// </summary>
        public async Task<string> EnviarEmailSenha(EsqueciMinhaSenha esqueciMinhaSenha, string linkEmail, string templatePath, string imageContent = "")
        {
            try
            {
                if (string.IsNullOrEmpty(linkEmail))
                    return "Link inválido";

                if (string.IsNullOrEmpty(templatePath))
                    return "Caminho do template de e-mail inválido";

                using var emailMessage = new MimeMessage();
                var parametrosEmailBo = new BoParametrosEmail(_tipoAcessoProduto);
                var parametrosEmail = parametrosEmailBo.Consultar();

                if(parametrosEmail == null || string.IsNullOrEmpty(parametrosEmail.EmailRemetente))
                    return "Configurações de envio de e-mail não encontradas.";

                var nomeUsuario = string.Empty;
                // The user is looked up again only for the greeting name; when the user is not
                // found the name stays empty and sending still goes ahead.
                var boUsuario = new BoUsuario(_tipoAcessoProduto);
                var usuario = boUsuario.ConsultarUsuario_Login(esqueciMinhaSenha.Usuario);

                //verifica se o usuário existe
                if (usuario != null)
                    nomeUsuario = usuario.NomeUsuario;

                var mailSettings = new MailSettings
                {
                    SenderEmail = parametrosEmail.EmailRemetente,
                    UserName = parametrosEmail.EmailRemetente,
                    Password = parametrosEmail.SenhaEmail,
                    SenderName = parametrosEmail.NomeRemetente,
                    Server = parametrosEmail.ServidorSmtp,
                    Port = parametrosEmail.PortaSmtp
                };

                var emailFrom = new MailboxAddress(mailSettings.SenderName, mailSettings.SenderEmail);
                emailMessage.From.Add(emailFrom);

                // The recipient's display name is the login from the request, not the stored full
                // name.
                var emailTo = new MailboxAddress(esqueciMinhaSenha.Usuario, esqueciMinhaSenha.Email);
                emailMessage.To.Add(emailTo);
                emailMessage.Subject = "Redefinição de senha";

                // Load reads the template file from disk and throws if the path cannot be read,
                // which the catch turns into the returned message; Text is the raw file content
                // used for substitution.
                HtmlDocument htmlDocument = new HtmlDocument();
                htmlDocument.Load(templatePath); 
                var template = htmlDocument.Text;

                // The template must use {{conteudoimagem}}, {{usuario}} and {{url}}; the
                // dictionary compares keys case-sensitively.
                var variables = new Dictionary<string, string>
                {
                    {"conteudoimagem", imageContent},
                    {"usuario", nomeUsuario},
                    {"url", linkEmail}
                }; 

                var body = ReplaceVariables(template, variables);

                var bodyBuilder = new BodyBuilder
                {
                    HtmlBody = body
                };

                emailMessage.Body = bodyBuilder.ToMessageBody();

                // TipoSeguranca is cast straight to MailKit's SecureSocketOptions, so stored
                // values must follow that enum's numbering.
                var smtpSecurity = (SecureSocketOptions)parametrosEmail.TipoSeguranca;
                using var mailClient = new SmtpClient(); 
                
                // Network timeout for the SMTP client, in milliseconds.
                mailClient.Timeout = 15000; 
                // Connect and Authenticate are synchronous and block the thread; only the send is
                // awaited.
                mailClient.Connect(mailSettings.Server, mailSettings.Port, smtpSecurity);
                mailClient.Authenticate(mailSettings.UserName, mailSettings.Password);
                await mailClient.SendAsync(emailMessage);
                mailClient.Disconnect(true);
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message + "\n" + ex.StackTrace;
            }
        }

        /// <summary>
        /// Reverses GerarTokenEsqueciMinhaSenha and checks each field against the stored user.
        /// Returns an empty message with the user when valid, otherwise the first failing check's
        /// message; the user is null only when no login was found.
        /// </summary>
        public (string, Usuario) ValidarToken(string token)
        {
            // Undoes the UrlEncode applied when the link was built.
            token = System.Net.WebUtility.UrlDecode(token);
            // A buffer as long as the text is always big enough, since Base64 yields at most three
            // bytes per four characters; invalid Base64 makes TryFromBase64String return false.
            var tokenBytes = new byte[token.Length];
            if (!Convert.TryFromBase64String(token, tokenBytes, out var tamanhoToken))
                return ("Token inválido", null);
            var dados = Encoding.UTF8.GetString(tokenBytes, 0, tamanhoToken).Split('|');
            // Fewer than five fields means a malformed token; any fields after the fifth are
            // ignored.
            if (dados.Length < 5)
                return ("Token inválido", null);

            var login = dados[0];
            if (string.IsNullOrEmpty(login))
            {
                return ("Login inválido", null);
            }

            var usuario = ConsultarUsuario_Login(login);
            if (usuario == null)
            {
                return ("Login não encontrado", null);
            }

            // Rebuilds the date from UTC ticks and converts it to local time, mirroring the
            // generator. Non-numeric ticks make Convert.ToInt64 throw FormatException, which is
            // not caught here.
            var dataNascimento = new DateTime(Convert.ToInt64(dados[1]), DateTimeKind.Utc).ToLocalTime().Date;
            if (dataNascimento.CompareTo(usuario.DataNascimento.Date) != 0)
            {
                return ("Data de nascimento inválida", usuario);
            }

            var cpf = dados[2];
            // The CPF in the token must have at least 11 digits after OnlyNumber and must match
            // the stored CPF on the same normalisation.
            if (string.IsNullOrEmpty(cpf) || cpf.Trim().OnlyNumber().Length < 11 || !usuario.CPF.Trim().OnlyNumber().Equals(cpf.Trim().OnlyNumber()))
            {
                return ("Cpf inválido", usuario);
            }

            var email = dados[3];
            // Exact, untrimmed, case-sensitive comparison with the stored e-mail.
            if (string.IsNullOrEmpty(email) || usuario.Email != email)
            {
                return ("E-mail inválido", usuario);
            }

            if (!email.Trim().Equals(usuario.Email.Trim()))
            {
                return ("O e-mail informado é diferento do cadastrado", usuario);
            }

            // The ticks produce a DateTime of unspecified kind; subtraction ignores Kind, so this
            // compares UTC with UTC. Example: issued at 10:00 and checked at 12:30 gives 2.5
            // hours, so the token is expired; checked at 11:59 it is still accepted.
            var dataHora = new DateTime(Convert.ToInt64(dados[4]));
            var diferenca = DateTime.Now.ToUniversalTime() - dataHora;
            if (diferenca.TotalHours > 2)
                return ("Token expirado", usuario);

            return (string.Empty, usuario);
        }

        public bool ConsultarUsuarioIdentity(string usuario)
        {
            var dispatcher = new DispatcherUsuario(_tipoAcessoProduto);
            return dispatcher.ConsultarUsuarioIdentity(usuario);
        }

        /// <summary>
        /// Stores p2fa for user code pUsuario; MultiFactorAuthService.ValidateToken calls it once a
        /// code checks out.
        /// </summary>
        public void Gravar2FAUsuario(int pUsuario, string p2fa)
        {
            var dispatcher = new DispatcherUsuario(_tipoAcessoProduto);
            dispatcher.Gravar2FAUsuario(pUsuario, p2fa);
        }

        /// <summary>
        /// Replaces each {{name}} whose name is a dictionary key. The name is everything between
        /// the braces, spaces included, so "{{ url }}" does not match "url". Values go in as they
        /// are, without HTML encoding, for example "Olá {{usuario}}" with usuario "NOME" gives "Olá
        /// NOME".
        /// </summary>
        static string ReplaceVariables(string html, Dictionary<string, string> variables)
        {
            var regex = new Regex(@"\{\{([^{}]+)\}\}");
            return regex.Replace(html, match =>
            {
                var variableName = match.Groups[1].Value;
                if (variables.ContainsKey(variableName))
                    return variables[variableName];

                return match.Value; // Mantém a tag original se não for encontrada
            });
        }
    }
}
