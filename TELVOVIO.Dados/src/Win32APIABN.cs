/*
 * P/Invoke declarations for two exports of the native Regcript.dll: decrypting text into a
 * caller-sized buffer and reporting a plaintext length.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace TELVOVIO.Dados
{
    internal class Win32APIABN
    {
        [DllImport("Regcript.dll", EntryPoint = "Decripta")]
        public static extern int Decripta(StringBuilder Cifrado, StringBuilder Limpo_buffer, int TamanhoBuffer);
        [DllImport("Regcript.dll", EntryPoint = "InformaTamanhoLimpo")]
        public static extern int InformaTamanhoLimpo(StringBuilder Limpo);
    }
}
