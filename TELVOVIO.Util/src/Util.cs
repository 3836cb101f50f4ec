using System;
using System.Security.Cryptography;
using System.Text;

namespace TELVOVIO.Util
{
    /// <summary>
    /// Transformação de textos usada na geração de senha e contrassenha.
    /// </summary>
    public class Util
    {
        public enum Tipo
        {
            PlainText,
            CriarSenha
        }

        public enum Versao
        {
            Versao100,
            Versao200,
            VersaoLeaoV1
        }

        /// <summary>
        /// PlainText devolve o próprio texto; os demais tipos, o resumo SHA-256 (hexadecimal) do
        /// texto com o nome da versão.
        /// </summary>
        public static string L_Algor(string pTexto, Tipo pTipo, Versao pVersao)
        {
            if (pTipo == Tipo.PlainText)
            {
                return pTexto;
            }

            return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(pTexto + pVersao)));
        }
    }
}
