namespace TELVOVIO.ZALRADORAcesso.DAL.Infraestrutura
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Encrypt and Decrypt must share key, IV, mode and padding; changing any of them leaves values
    /// already stored unreadable.
    /// </summary>
    public class CryptoSenha
    {
        #region Constants

        /// <summary>
        /// The Key setter accepts only 16, 24 or 32 UTF-8 bytes, and the vector must encode to
        /// exactly 16 bytes.
        /// </summary>
        private const string CHAVE_CRYPTO = "CHAVE-PLACEHOLDR";
        private const string VETOR_CRYPTO = "VETOR-PLACEHOLDR";

        #endregion

        /// <summary>
        /// Cria uma senha criptografada passando a senha original.
        /// </summary>
        /// <param name="password">Senha original que deseja criptografar.</param>
        /// <returns>Senha criptografada.</returns>
        public static string Encrypt(string password)
        {
            using (Aes encryptor = Aes.Create())
            {
                encryptor.Key = Encoding.UTF8.GetBytes(CHAVE_CRYPTO);
                encryptor.IV = Encoding.UTF8.GetBytes(VETOR_CRYPTO);
                encryptor.Mode = CipherMode.CBC;
                // PKCS7 always pads up to the next 16-byte block, so a 5-byte password gives 16
                // bytes (24 Base64 chars) and a 16-byte one gives 32 bytes (44 chars).
                encryptor.Padding = PaddingMode.PKCS7;

                //// Passa o texto que deve ser criptografado para o buffer de bytes
                byte[] passwordBytes = Encoding.UTF8.GetBytes(password);
                using (ICryptoTransform crypto = encryptor.CreateEncryptor())
                {
                    //// Transfere os bytes, segundo o algoritmo escolhido
                    byte[] encryptedBytes = crypto.TransformFinalBlock(passwordBytes, 0, passwordBytes.Length);

                    ////// Passa a senha de bytes criptografados para o formato base64
                    return Convert.ToBase64String(encryptedBytes);
                }
            }
        }

        /// <summary>
        /// Descriptografa uma senha passando a senha criptografada.
        /// </summary>
        /// <param name="encryptedPassword">Senha criptografda que deseja descriptografar.</param>
        /// <returns>Retorna a senha descriptografada.</returns>
        public static string Decrypt(string encryptedPassword)
        {
            using (Aes decryptor = Aes.Create())
            {
                decryptor.Padding = PaddingMode.PKCS7;
                decryptor.Mode |= CipherMode.CBC;
                decryptor.Key = Encoding.UTF8.GetBytes(CHAVE_CRYPTO);
                decryptor.IV = Encoding.UTF8.GetBytes(VETOR_CRYPTO);

                // Input that is not Base64 throws FormatException here; a wrong length or bad
                // padding throws CryptographicException in TransformFinalBlock.
                byte[] encryptedBytes = Convert.FromBase64String(encryptedPassword);
                byte[] passwordBytes = null;
                using (ICryptoTransform crypto = decryptor.CreateDecryptor())
                {
                    //// Transfere os bytes, segundo o algoritmo escolhido
                    passwordBytes = crypto.TransformFinalBlock(encryptedBytes, 0, encryptedBytes.Length);

                    return Encoding.UTF8.GetString(passwordBytes);
                }
            }
        }
    }
}
