/*
 * Declares the Win32 call that returns the console window handle of the process.
 */
using System.Runtime.InteropServices;

namespace TELVOVIO.SQL
{
    internal static class NativeMethods
    {
        [DllImport("kernel32.dll")]
        internal static extern IntPtr GetConsoleWindow();
    }
}
