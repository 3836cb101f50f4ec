/*
 * Decides whether a user may enter the system for one product type and, on success, records the
 * access. Each public ValidarUsuario overload runs a fixed chain of checks and stops at the first
 * failure, leaving the message in pErro. The chain is license, then CPF with birth date or
 * password when asked, then origin, status and IP restriction. The overloads that take a login
 * first look the user up and then delegate to the overload taking a Usuario. Access parameters are
 * read once in the constructor and shared by every check of the instance. Only when all checks
 * pass does AtualizarUsuario write the log, last access time and any pending reactivation.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using TELVOVIO.ZALRADORAcesso.DAL;
using TELVOVIO.ZALRADORAcesso.DML;
using TELVOVIO.ZALRADORAcesso.DML.TiposAcesso;
using TELVOVIO.Clientes;
using TELVOVIO.Token.Infraestrutura;

namespace TELVOVIO.ZALRADORAcesso.BLL
{
    /// <summary>
    ///     Validação do acesso dos usuários ao sistema
    /// </summary>
    public class BoLogin
    {
        /// <summary>
        /// Product type handed to every dispatcher and business object this class creates, so all
        /// reads and writes hit the same product's data.
        /// </summary>
        private readonly TipoProduto _tipoAcessoProduto;
        private readonly BoUsuario _boUsuario;
        /// <summary>
        /// Loaded once at construction, so parameter changes saved afterwards are not seen by this
        /// instance.
        /// </summary>
        private readonly ParametrosAcesso _parametros;

        /// <summary>
        /// Construtor
        /// </summary>
        public BoLogin(TipoProduto pTipoAcessoProduto)
        {
            _tipoAcessoProduto = pTipoAcessoProduto;
            _boUsuario = new BoUsuario(_tipoAcessoProduto);
            // Parameters are queried here rather than per login, so every validation done by this
            // object uses the same inactivity limit.
            _parametros = new BoParametrosAcesso(pTipoAcessoProduto).Consultar();
        }

        /// <summary>
        ///     Valida o usuário pelo CPF e pela data de nascimento
        /// </summary>
        public bool ValidarUsuario(string pIP, Usuario pUsuario, string pCPF, DateTime pDataNascimento, string pOrigem, out string pErro)
        {
            if (!ValidarLicenca(out pErro)) return false;
            if (!ValidarCPFNascimento(pUsuario, pCPF, pDataNascimento, out pErro)) return false;
            if (!ValidarOrigemUsuario(pUsuario, out pErro)) return false;
            if (!ValidarStatus(pUsuario, out pErro, pIP)) return false;
            // BloqueiaIPUsuario returns true when access must be refused, so here the condition is
            // not negated like the checks above.
            if (BloqueiaIPUsuario(pUsuario, pIP, out pErro)) return false;

            // Reached only after every check passed; a rejected attempt writes no log and leaves
            // the last access time untouched.
            AtualizarUsuario(pUsuario, pIP, pOrigem);
            return true;
        }

        /// <summary>
        ///     Valida o login do usuário pelo CPF e pela data de nascimento
        /// </summary>
        public bool ValidarUsuario(string pIP, string pLogin, string pCPF, DateTime pDataNascimento, string pOrigem, out Usuario pUsuario, out string pErro)
        {
            // If the login is unknown, pUsuario is null and the call returns before any other
            // check runs.
            if (!ValidarLoginUsuario(pLogin, out pErro, out pUsuario)) return false;
            if (!ValidarLicenca(out pErro)) return false;

            // The delegated overload runs ValidarLicenca again before checking CPF and birth date.
            return ValidarUsuario(pIP, pUsuario, pCPF, pDataNascimento, pOrigem, out pErro);
        }

        /// <summary>
        ///     Valida o usuário sem conferência de senha
        /// </summary>
        public bool ValidarUsuario(string pIP, Usuario pUsuario, string pOrigem, out string pErro)
        {
            if (!ValidarLicenca(out pErro)) return false;
            if (!ValidarOrigemUsuario(pUsuario, out pErro)) return false;
            if (!ValidarStatus(pUsuario, out pErro, pIP)) return false;
            if (BloqueiaIPUsuario(pUsuario, pIP, out pErro)) return false;

            AtualizarUsuario(pUsuario, pIP, pOrigem);
            return true;
        }

        /// <summary>
        ///     Valida o login do usuário sem conferência de senha
        /// </summary>
        public bool ValidarUsuario(string pIP, string pLogin, string pOrigem, out Usuario pUsuario, out string pErro)
        {
            if (!ValidarLoginUsuario(pLogin, out pErro, out pUsuario)) return false;
            if (!ValidarLicenca(out pErro)) return false;

            return ValidarUsuario(pIP, pUsuario, pOrigem, out pErro);
        }

        /// <summary>
        ///     Valida o usuário e a senha informada
        /// </summary>
        public bool ValidarUsuario(string pIP, Usuario pUsuario, SecureString pSenha, string pOrigem, out string pErro)
        {
            if (!ValidarLicenca(out pErro)) return false;
            // The password is checked before ValidarStatus, so a wrong password never reaches the
            // step that can write an automatic inactivation.
            if (!ValidarSenha(pUsuario, pSenha, out pErro)) return false;
            if (!ValidarOrigemUsuario(pUsuario, out pErro)) return false;
            if (!ValidarStatus(pUsuario, out pErro, pIP)) return false;
            if (BloqueiaIPUsuario(pUsuario, pIP, out pErro)) return false;

            AtualizarUsuario(pUsuario, pIP, pOrigem);
            return true;
        }

        /// <summary>
        ///     Valida o login do usuário e a senha informada
        /// </summary>
        public bool ValidarUsuario(string pIP, string pLogin, SecureString pSenha, string pOrigem, out Usuario pUsuario, out string pErro)
        {
            if (!ValidarLoginUsuario(pLogin, out pErro, out pUsuario)) return false;
            if (!ValidarLicenca(out pErro)) return false;

            return ValidarUsuario(pIP, pUsuario, pSenha, pOrigem, out pErro);
        }

        /// <summary>
        /// Shared first step of the login-based overloads; a null lookup result becomes the message
        /// "Usuário inválido!".
        /// </summary>
        private bool ValidarLoginUsuario(string pLogin, out string pErro, out Usuario pUsuario)
        {
            pUsuario = _boUsuario.ConsultarUsuario_Login(pLogin);
            if (pUsuario == null)
            {
                pErro = "Usuário inválido!";
                return false;
            }

            pErro = string.Empty;
            return true;
        }

        private bool ValidarOrigemUsuario(Usuario pUsu, out string pErro)
        {
            pErro = string.Empty;
            // Master users skip the origin lookup entirely; every other type needs an active
            // origin for its login.
            if (pUsu.TipoUsuario != TipoUsuario.Master && !_boUsuario.ValidarOrigemAtiva(pUsu.Login))
            {
                pErro = "Origem do usuário não está ativa. Contate o administrador do sistema!";
                return false;
            }

            return true;
        }

        private bool ValidarStatus(Usuario pUsuario, out string pErro, string pIP)
        {
            pErro = string.Empty;
            // An inactive user is still let through when the status is Reativar; AtualizarUsuario
            // later switches that status to Ativo.
            if (!pUsuario.Ativo && pUsuario.Status != TipoSituacao.Reativar)
            {
                pErro = "Usuário inativo!";
                return false;
            }

            if (pUsuario.Status != TipoSituacao.Reativar)
            {
                // Runs only when a day limit is configured and the user has logged in before; a
                // user whose UltimoAcesso is DateTime.MinValue is never auto-inactivated.
                if (_parametros.QuantidadeDiasInativacaoUsuario.HasValue && pUsuario.UltimoAcesso > DateTime.MinValue)
                {
                    // -> Inativa o usuário que está sem acessar o sistema há mais dias que o permitido
                    var diasSemAcesso = DateTime.Now.Subtract(pUsuario.UltimoAcesso).TotalDays;
                    // TotalDays is fractional: with a limit of 90, a user last seen 100.5 days ago
                    // gives 100.5 >= 90, is set to Inativo in the database and refused; 89.9 days
                    // passes.
                    if (diasSemAcesso >= _parametros.QuantidadeDiasInativacaoUsuario)
                    {
                        pErro = "Usuário inativado automaticamente!";
                        _boUsuario.AlterarStatus(pUsuario.Login, TipoSituacao.Inativo, pIP);
                        return false;
                    }
                }
            }

            return true;
        }

        private static bool ValidarSenha(Usuario pUsuario, SecureString pSenha, out string pErro)
        {
            // The SecureString is turned into a managed string only for this comparison against
            // the stored Senha.
            if (!SenhasIguais(pUsuario.Senha, ToPlainString(pSenha)))
            {
                pErro = "Senha inválida!";
                return false;
            }

            pErro = string.Empty;
            return true;
        }

        /// <summary>
        /// Returns true only for equal strings; two nulls are equal, one null is not.
        /// </summary>
        private static bool SenhasIguais(string esperada, string informada)
        {
            if (esperada == null || informada == null)
                return esperada == informada;

            // Folds the length difference in first, so "abc" against "abcd" gives 3 ^ 4 = 7 and
            // fails even though the shared characters match.
            var diferenca = esperada.Length ^ informada.Length;
            // Differences are accumulated instead of returning at the first mismatch, so the loop
            // always runs over the whole supplied password; the modulo keeps the index inside
            // esperada when the supplied value is longer.
            for (var i = 0; i < informada.Length; i++)
                diferenca |= informada[i] ^ (esperada.Length > 0 ? esperada[i % esperada.Length] : 0);

            return diferenca == 0;
        }

        private static bool ValidarCPFNascimento(Usuario pUsuario, string pCPF, DateTime pNascimento, out string pErro)
        {
            // Both CPF strings must match exactly and DataNascimento must equal the whole DateTime
            // value, time of day included.
            if (pUsuario.CPF != pCPF || pUsuario.DataNascimento != pNascimento)
            {
                pErro = "Dados do usuário não conferem!";
                return false;
            }

            pErro = string.Empty;
            return true;
        }

        private static bool ValidarLicenca(out string pErro)
        {
            pErro = string.Empty;
            // When the client has no license, the check passes without contacting the token
            // service.
            if (!Sigla.Cliente.PossuiLicenca(out var licenca))
                return true;

            // A license that exists must be accepted by TokenService for the given token name,
            // otherwise login is refused.
            if (!new TokenService().IsValidToken(licenca, "TELVOVIO.Token", true))
            {
                pErro = "Licença inválida ! Entre em contato com o administrador do sistema.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Order matters: the IP log and last access are written before the Reativar status is
        /// cleared.
        /// </summary>
        private void AtualizarUsuario(Usuario pUsuario, string pIP, string pOrigem)
        {
            IncluiLogIP(pUsuario.Login, pIP, pOrigem);
            _boUsuario.AtualizarUltimoAcesso(pUsuario.Login, DateTime.Now);
            if (pUsuario.Status == TipoSituacao.Reativar)
            {
                _boUsuario.AlterarStatus(pUsuario.Login, TipoSituacao.Ativo, pIP);
            }
        }

        /// <summary>
        /// SecureStringToBSTR copies the secret into unmanaged memory; the finally block zeroes and
        /// frees that copy even if the conversion throws.
        /// </summary>
        private static string ToPlainString(SecureString value)
        {
            var ponteiro = IntPtr.Zero;
            try
            {
                ponteiro = Marshal.SecureStringToBSTR(value);
                return Marshal.PtrToStringBSTR(ponteiro);
            }
            finally
            {
                if (ponteiro != IntPtr.Zero)
                    Marshal.ZeroFreeBSTR(ponteiro);
            }
        }

        private void IncluiLogIP(string pLogin, string pIP, string pOrigem)
        {
            var myDispatcher = new DispatcherLogin(_tipoAcessoProduto);
            myDispatcher.IncluirLog(pLogin, pIP, pOrigem);
        }

        /// <summary>
        /// Returns true to mean blocked; users without BloqueiaIPAcesso are never blocked here.
        /// </summary>
        private static bool BloqueiaIPUsuario(Usuario pUsuario, string pIP, out string pErro)
        {
            pErro = string.Empty;
            if (!pUsuario.BloqueiaIPAcesso)
                return false;

            var boIPsAcesso = new BoIPsAcesso();
            var ipsAcesso = boIPsAcesso.ObterIPsAcesso(pIP);
            // The user is blocked when no registered entry comes back for the caller's IP, whether
            // the result is null or empty.
            if (ipsAcesso == null || ipsAcesso.Count < 1)
            {
                pErro = "Acesso ao sistema não permitido. Contate o administrador do sistema!";
                return true;
            }

            return false;
        }

        /// <summary>
        ///     Verifica se o usuário logado deve alterar a senha
        /// </summary>
        public static bool UsuarioLogadoExigeAlteracaoSenha(Usuario pUsuario, ParametrosAcesso pParametrosAcesso)
        {
            // Static so it can be called with any parameter set; missing user or parameters never
            // demand a change.
            if (pUsuario == null || pParametrosAcesso == null)
                return false;

            // With ExpiraSenhaPrimeiroAcesso on, a user who has never changed the password must
            // change it.
            if (pParametrosAcesso.ExpiraSenhaPrimeiroAcesso && !pUsuario.UltimaAlteracaoSenha.HasValue)
                return true;

            // When an expiry period is configured, a missing change date also forces a change,
            // before the date arithmetic is attempted.
            if (pParametrosAcesso.DiasExpiracaoSenha.HasValue &&
                (!pUsuario.UltimaAlteracaoSenha.HasValue || SenhaExpirada(pParametrosAcesso, pUsuario.UltimaAlteracaoSenha.Value)))
                return true;

            return false;
        }

        private static bool SenhaExpirada(ParametrosAcesso parametrosAcesso, DateTime ultimaAlteracaoSenha)
        {
            if (!parametrosAcesso.DiasExpiracaoSenha.HasValue)
                return false;

            var diasExpiracao = parametrosAcesso.DiasExpiracaoSenha.Value;
            // Compared with today's date: with 30 days, a change 31 days ago expires (yesterday <
            // today), one exactly 30 days ago does not.
            return ultimaAlteracaoSenha.AddDays(diasExpiracao) < DateTime.Today;
        }
    }
}
