using System;
using System.Runtime.InteropServices;
using System.Security;

namespace TELVOVIO.Util.Helpers
{
    /// <summary>
    /// Helpers para Extensões da SecureString
    /// </summary>
    public static class SecurityExtensions
    {
        /// <summary>
        /// Converte de forma segura uma SecureString em string. E garante o descarte do ponteiro
        /// </summary>
        /// <param name="value">Valor a ser convertido</param>
        public static string ToPlainString(this SecureString value)
        {
            IntPtr ptrValor = IntPtr.Zero;
            try
            {
                // The BSTR copy is unmanaged memory, so it must be released in finally even if the
                // string conversion throws.
                ptrValor = Marshal.SecureStringToBSTR(value);
                return Marshal.PtrToStringBSTR(ptrValor);
            }
            finally
            {
                // ZeroFreeBSTR wipes the buffer before freeing it; the returned managed string
                // still holds the plain value.
                if (ptrValor != IntPtr.Zero)
                    Marshal.ZeroFreeBSTR(ptrValor);
            }
        }
    }
}
