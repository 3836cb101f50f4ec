/*
 * Reads and writes INI-style files at a path fixed by the constructor. GravarChave writes through
 * the Windows WritePrivateProfileString API and flushes at once, while LerChave parses the file
 * text itself.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
namespace TELVOVIO.Util
{

	public class Ini
	{

		private string file;
		[DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileStringA")]
		private static extern int WritePrivateProfileString(string lpApplicationName, string lpKeyName, string lpString, string lpFileName);
		[DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileStringA")]
        private static extern int FlushPrivateProfileString(int lpApplicationName, int lpKeyName, int lpString, string lpFileName);

        public Ini(string pFile) {
            file = pFile;
        }

        public void GravarChave(string Section, string Key, string Value) {
            WritePrivateProfileString(Section, Key, Value, file);
            Flush();
        }

        private void Flush() {
            // With section, key and value all null, the API writes out its cached profile data.
            FlushPrivateProfileString(0, 0, 0, file);
        }

        public string LerChave(string pSection, string pKey) {
            var RetVal = "";
            // Reading the file directly means that a value written through the cached API is
            // visible only after the flush above.
            // Decoded in the code page the ANSI write uses: the system's ANSI code page on Windows,
            // UTF-8 elsewhere (the kernel32 stand-in writes the UTF-8 it receives).
            using (var objFile = new System.IO.StreamReader(file, CodePagesEncodingProvider.Instance.GetEncoding(0) ?? Encoding.UTF8)) {
                var aux = objFile.ReadLine();
                while (aux != null)
                {
                    if ((aux == "") || (aux[0] != '['))
                    {
                        aux = objFile.ReadLine();
                        continue;
                    }

                    // The section name is the text between '[' and the first ']'. Section and key
                    // are both compared exactly, case and spaces included.
                    var line = aux.Substring(1).Split(']')[0];
                    if (pSection == line) {
                        aux = objFile.ReadLine();
                        // Skips blank lines, ';' comments and lines without '='. A '[' line ends
                        // the section and is left in aux for the outer loop to test as the next
                        // header.
                        while ((aux != null) && ((aux == "") || (aux[0] == ';') || ((aux[0] != '[') && (aux.IndexOf('=') < 0))))
                        {
                            aux = objFile.ReadLine();
                        }
                        while ((aux != null) && (aux[0] != '[')) {
                            var iEqual = aux.IndexOf('=');
                            if (iEqual >= 0) {
                                if (aux.Substring(0, iEqual) == pKey) {
                                    // The value is everything after the first '=', untrimmed.
                                    // Reading goes on, so the last occurrence of a key wins, even
                                    // one in a repeated section.
                                    RetVal = aux.Substring(iEqual + 1);
                                }
                            }
                            aux = objFile.ReadLine();
                            while ((aux != null) && ((aux == "") || (aux[0] == ';') || ((aux[0] != '[') && (aux.IndexOf('=') < 0))))
                            {
                                aux = objFile.ReadLine();
                            }
                        }
                    }
                    else {
                        aux = objFile.ReadLine();
                    }
                }
                objFile.Close();
            }

            // A missing section or key returns an empty string.
            return (RetVal);
        }

	}
}
