/*
 * Two-factor support. Whether MFA applies is decided from a feature flag and the configured
 * environment. Setup creates a secret key plus a QR code for enrolling an authenticator app.
 * ValidateToken checks a code and, when it is valid, stores the key on the user. Redirecionar
 * builds a return URL carrying a generated token. ValidateToken is static and writes to the
 * database through BoUsuario itself, so it needs no configuration.
 */
using TELVOVIO.ZALRADORAcesso.DML;
using TELVOVIO.Token.Infraestrutura;
using Microsoft.Extensions.Configuration;
using System.Web;

namespace TELVOVIO.ZALRADORAcesso.BLL.Services
{
    public class MultiFactorAuthService
    {
        private readonly IConfiguration _configuration;
        public MultiFactorAuthService(IConfiguration configuration)
        {
            _configuration = configuration;
        }

        /// <summary>
        /// True only when Funcionalidades.PossuiMFA is set and Sistema_Ambiente is exactly "HML" or
        /// "DEV" (case-sensitive); a null configuration makes both comparisons false.
        /// </summary>
        public bool UsaTwoFactor()
        {
            if (Funcionalidades.PossuiMFA)
            {
                if (_configuration?.GetSection("Sistema_Ambiente").Value == "HML")
                    return true;

                if (_configuration?.GetSection("Sistema_Ambiente").Value == "DEV")
                    return true;
            }

            // Sempre usa mfa apenas em HML e DEV
            return false;
        }

        /// <summary>
        /// Setup itself does not store the secret key, so the caller must keep it and send it back
        /// in ValidateRequest; appName is the label shown beside the account in the app.
        /// </summary>
        public SetupResponse Setup(string userEmail)
        {
            var secretKey = MultiFactorToken.GerarTokenCriptografado();
            var appName = "WebAppAcesso"; // O que aparecerá no app Authenticator
            var qrCode = MultiFactorToken.GenerateQRCode(secretKey, appName, userEmail);

            return new SetupResponse {SecretKey = secretKey, QrCodeBase64 = qrCode};
        }

        public static bool ValidateToken(ValidateRequest request)
        {
            var isValid = MultiFactorToken.ValidarToken(request.SecretKey, request.Token);

            // Se o token for válido, salva o secretKey na conta do usuário no BD
            if (isValid)
            {
                // Ambiente is cast directly to TipoProduto, so it must hold a value of that enum.
                var boUsuario = new BoUsuario((DML.TiposAcesso.TipoProduto)request.Ambiente);
                boUsuario.Gravar2FAUsuario(request.UsuarioCodigo, request.SecretKey);
                return true;
            }

            return false;
        }

        public string Redirecionar(string pLoginUsuario, string returnUrl)
        {
            string token = string.Empty;

            // If GerarToken returns false, the token stays empty and the URL still ends with an
            // empty token parameter, as in "url?tokentp=bpotoken&token=".
            var tokenExecutor = new Token.Token("BPOTOKEN", pLoginUsuario, string.Empty);
            if (tokenExecutor.GerarToken())
                token = tokenExecutor.TokenBase64;

            var encodedToken = HttpUtility.UrlEncode(token);
            return $"{returnUrl}?tokentp=bpotoken&token={encodedToken}";
        }
    }
}
