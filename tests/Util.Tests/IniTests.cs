/*
 * Round-trips INI keys through Ini on temporary files. It checks that writes replace and add keys
 * and sections, and create the file. It also checks that a fresh Ini over the same path reads what
 * another instance wrote. Each test deletes its file in finally.
 */
using System.IO;
using TELVOVIO.Util;
using Xunit;

namespace Util.Tests
{
    public class IniTests
    {
        [Fact]
        public void GravarChave_LidaDeVoltaPorLerChave()
        {
            string arquivo = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ini");
            // Two sections share the key Usuario, so replacing it under BANCO must leave OUTRA
            // untouched.
            File.WriteAllText(arquivo, "; comentario\n[BANCO]\nUsuario=antigo\n\n[OUTRA]\nUsuario=outro\n");
            try
            {
                var ini = new Ini(arquivo);
                ini.GravarChave("BANCO", "Usuario", "novo");
                ini.GravarChave("BANCO", "Senha", "segredo");
                // A section that is absent is expected to be added.
                ini.GravarChave("NOVA", "Chave", "valor");
                // Acentos: LerChave le na codificacao em que a API ANSI grava.
                ini.GravarChave("NOVA", "Nome", "Jos\u00e9 da Concei\u00e7\u00e3o");

                Assert.Equal("novo", ini.LerChave("BANCO", "Usuario"));
                Assert.Equal("segredo", ini.LerChave("BANCO", "Senha"));
                Assert.Equal("outro", ini.LerChave("OUTRA", "Usuario"));
                Assert.Equal("valor", ini.LerChave("NOVA", "Chave"));
                Assert.Equal("Jos\u00e9 da Concei\u00e7\u00e3o", ini.LerChave("NOVA", "Nome"));
                // A missing key reads as an empty string, not null.
                Assert.Equal("", ini.LerChave("BANCO", "Inexistente"));
            }
            finally
            {
                File.Delete(arquivo);
            }
        }

        [Fact]
        public void GravarChave_CriaOArquivo()
        {
            string arquivo = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ini");
            try
            {
                // The file does not exist yet, so this write must create it.
                new Ini(arquivo).GravarChave("SECAO", "Chave", "1");
                Assert.Equal("1", new Ini(arquivo).LerChave("SECAO", "Chave"));
            }
            finally
            {
                File.Delete(arquivo);
            }
        }
    }
}
