using System;
using System.Security.Cryptography;
using System.Text;

namespace TELVOVIO.Util
{
    /// <summary>
    /// Hash MD5 do texto em hexadecimal. O MD5 não tem volta, então não descriptografa.
    /// </summary>
    public class CripMD5JD : ICriptografia
    {
        public string Criptografar(string pValue)
        {
            return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(pValue ?? String.Empty)));
        }

        public string Descriptografar(string pValue)
        {
            throw new NotSupportedException("Não é possível descriptografar um hash MD5.");
        }
    }
}
