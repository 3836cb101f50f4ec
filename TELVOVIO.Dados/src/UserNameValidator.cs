/*
 * Checks WCF user name and password credentials against a single fixed login pair from
 * WCFAmbiente, and rejects a caller by throwing.
 */
using System;
using System.IdentityModel.Selectors;
using System.IdentityModel.Tokens;
using TELVOVIO.Dados.App_GlobalResources;

namespace TELVOVIO.Dados
{
    public class UserNameValidator : UserNamePasswordValidator
    {
        public override void Validate(string pUserName, string pPassword)
        {
            // Null or empty values raise ArgumentNullException, while a pair that does not match
            // exactly raises SecurityTokenException; both carry the same message.
            if (string.IsNullOrEmpty(pUserName) || string.IsNullOrEmpty(pPassword))
            {
                throw new ArgumentNullException(GlobalDados.ERRO_WCFAMBIENTE_CREDENCIAIS_INVALIDAS);
            }

            if (pUserName != WCFAmbiente.USER_LOGIN || pPassword != WCFAmbiente.USER_PASSWORD)
            {
                throw new SecurityTokenException(GlobalDados.ERRO_WCFAMBIENTE_CREDENCIAIS_INVALIDAS);
            }
        }
    }
}
