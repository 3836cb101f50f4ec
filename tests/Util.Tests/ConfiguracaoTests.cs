/*
 * Tests configuration reading and log files in TELVOVIO.Util, all driven by the APP_CONFIG_FILE
 * value on the current AppDomain. UsarConfig writes a file into a temporary folder and points
 * APP_CONFIG_FILE at it, and each test then calls the code under test. Dispose clears the value
 * and deletes the folder. xUnit creates a new instance per test, so each test gets its own folder,
 * and the collection stops these tests from overlapping.
 */
using System;
using System.IO;
using TELVOVIO.Util;
using Xunit;

namespace Util.Tests
{
    // APP_CONFIG_FILE vale para o processo todo: estes testes não rodam em paralelo entre si.
    [Collection("APP_CONFIG_FILE")]
    public class ConfiguracaoTests : IDisposable
    {
        /// <summary>
        /// As a field initializer, this creates a fresh folder for each test instance, and Dispose
        /// removes it.
        /// </summary>
        private readonly string diretorio = Directory.CreateTempSubdirectory("utiltests").FullName;

        public void Dispose()
        {
            // Clearing the value first keeps later tests from reading a path that is about to be
            // deleted.
            AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", null);
            Directory.Delete(diretorio, true);
        }

        private void UsarConfig(string pNome, string pConteudo)
        {
            string arquivo = Path.Combine(diretorio, pNome);
            File.WriteAllText(arquivo, pConteudo);
            AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", arquivo);
        }

        [Fact]
        public void ManagerAppSettings_LeJsonEXml()
        {
            // A JSON number comes back as text ("2"), and a missing key gives an empty string
            // rather than null.
            UsarConfig("appsettings.json", "{ \"DiretorioUdls\": \"/udls\", \"Produto\": 2, \"Logging\": { \"Nivel\": \"x\" } }");
            Assert.Equal("/udls", ManagerAppSettings.GetValue("DiretorioUdls"));
            Assert.Equal("2", ManagerAppSettings.GetValue("Produto"));
            Assert.Equal("", ManagerAppSettings.GetValue("Ausente"));

            // After the switch to XML, values come from the new file only: DiretorioUdls is now
            // empty, and GetAllKeys lists the XML keys in file order.
            UsarConfig("TELVOVIO.SQL.config", "<?xml version=\"1.0\"?><configuration><appSettings><add key=\"Produto\" value=\"3\"/><add key=\"LogEnabled\" value=\"0\"/></appSettings></configuration>");
            Assert.Equal("3", ManagerAppSettings.GetValue("Produto"));
            Assert.Equal("", ManagerAppSettings.GetValue("DiretorioUdls"));
            Assert.Equal(new[] { "Produto", "LogEnabled" }, ManagerAppSettings.GetAllKeys());
        }

        [Fact]
        public void ManagerAppSettings_SemArquivoDaVazio()
        {
            // A path to a missing file gives an empty string instead of throwing.
            AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", Path.Combine(diretorio, "inexistente.json"));
            Assert.Equal("", ManagerAppSettings.GetValue("Produto"));
        }

        [Fact]
        public void LogFile_GravaNoDiretorioDaConfiguracao()
        {
            // Serializing the folder path makes it a valid JSON string even if it contains
            // backslashes.
            UsarConfig("appsettings.json", "{ \"PathLogAux\": " + System.Text.Json.JsonSerializer.Serialize(diretorio) + " }");
            string arquivo = LogFile.GerarNomeLog("_erro");
            // The log name is PathLogAux/yyyy/MM/ followed by the two-digit day, the suffix and
            // .txt, so the suffix _erro ends the name in dd_erro.txt.
            Assert.Equal(Path.Combine(diretorio, DateTime.Today.ToString("yyyy"), DateTime.Today.ToString("MM"), DateTime.Today.ToString("dd") + "_erro.txt"), arquivo);

            // Two separate LogFile instances write to the same file and both texts must remain, so
            // writing appends instead of overwriting.
            new LogFile(arquivo).GravarLog("primeira");
            new LogFile(arquivo).GravarLog("segunda");
            string texto = File.ReadAllText(arquivo);
            Assert.Contains("primeira", texto);
            Assert.Contains("segunda", texto);
        }

        [Fact]
        public void LogTracerException_GravaOndeAConfiguracaoManda()
        {
            string dirLog = Path.Combine(diretorio, "log");
            UsarConfig("app.config", "<configuration><appSettings><add key=\"DiretorioLog\" value=\"" + dirLog + "\"/></appSettings></configuration>");
            // The MSG line must carry the inner exception's message, and the folder comes from
            // DiretorioLog.
            LogTracerException.GravarLogErro(new InvalidOperationException("falhou", new Exception("causa")), "BPOBACK", "http://servidor");

            string texto = File.ReadAllText(LogTracerException.MontarNomeArquivo(dirLog));
            Assert.Contains("SISTEMA: BPOBACK", texto);
            Assert.Contains("MSG: causa", texto);

            string dirParametros = Path.Combine(diretorio, "parametros");
            // This overload takes its folder from Caminho instead of DiretorioLog and records the
            // user name it is given.
            LogTracerException.GravarLogErro(new Exception("outra"), new ParametrosLogTracerException { NomeSistema = "SIS", Usuario = "joao", Caminho = dirParametros });
            Assert.Contains("Usuario Logado......: joao", File.ReadAllText(LogTracerException.MontarNomeArquivo(dirParametros)));
        }

        [Fact]
        public void LogTracerException_LogEnabledZeroNaoGrava()
        {
            string dirLog = Path.Combine(diretorio, "log");
            UsarConfig("app.config", "<configuration><appSettings><add key=\"DiretorioLog\" value=\"" + dirLog + "\"/><add key=\"LogEnabled\" value=\"0\"/></appSettings></configuration>");
            // With LogEnabled set to 0, nothing is created, not even the folder, even though
            // DiretorioLog is set.
            LogTracerException.GravarLogErro("mensagem");
            Assert.False(Directory.Exists(dirLog));
        }
    }
}
