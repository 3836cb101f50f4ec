using System;
using System.IO;
using TELVOVIO.Dados;
using Xunit;

namespace TELVOVIO.Dados.Tests
{
    /// <summary>
    /// Onde a camada de dados acha a UDL e o usuário e a senha da base. Só monta a string de
    /// conexão (o construtor do DALDados não conecta), numa pasta temporária; a configuração e o
    /// diretório corrente são do processo, por isso a coleção é a mesma dos outros testes.
    /// </summary>
    [Collection("Ambiente")]
    public class DadosParaAcessoUDLTests : IDisposable
    {
        private const string UDL = "[oledb]\n; Everything after this line is an OLE DB initstring\nPersist Security Info=False;Data Source=127.0.0.1;Initial Catalog={0}\n";

        private readonly string pasta = Directory.CreateTempSubdirectory("telvovio-udl").FullName;
        private readonly object configAnterior = AppDomain.CurrentDomain.GetData("APP_CONFIG_FILE");
        private readonly string diretorioAnterior = Directory.GetCurrentDirectory();

        private string Pasta(string pNome)
        {
            string dir = Path.Combine(pasta, pNome);
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, Ambiente.ARQUIVO_SEGURANCA), "[SEGURANCA]\nUSUARIO=usuteste\nSENHA=senhateste\n");
            return dir;
        }

        [Fact]
        public void TipoDeRecuperacaoDiferente_NaoUsaUsuarioESenhaDeOutraInstancia()
        {
            string app = Pasta("app");
            File.WriteAllText(Path.Combine(app, "TESTEUDL.UDL"), string.Format(UDL, "BASEAPP"));
            File.WriteAllText(Path.Combine(app, CriarProc.ARQUIVO_CONFIG), "<appSettings><add key=\"TipoBanco\" value=\"MySQL\" /></appSettings>");
            Ambiente.SetaArquivoConfig(Path.Combine(app, CriarProc.ARQUIVO_CONFIG));

            new DALDados("TESTEUDL", string.Empty);

            // o usuário e a senha do MLIB_SECURITY.INI não servem a outro tipo de recuperação
            Assert.Throws<NotSupportedException>(() => new DALDados("TESTEUDL", "UsuarioBancoDados"));
        }

        [Fact]
        public void AppsettingsJsonForaDoDiretorioCorrente_NaoLeUdlDeOutraAplicacao()
        {
            string app = Pasta("app");
            File.WriteAllText(Path.Combine(app, "appsettings.json"), "{ \"TipoBanco\": \"MySQL\" }");
            string outra = Pasta("outra");
            File.WriteAllText(Path.Combine(outra, "TESTEUDL.UDL"), string.Format(UDL, "BASEOUTRA"));
            File.WriteAllText(Path.Combine(outra, "appsettings.json"), "{ \"DiretorioUdls\": \"" + outra + "\" }");
            Ambiente.SetaArquivoConfig(Path.Combine(app, "appsettings.json"));
            Directory.SetCurrentDirectory(outra);

            // a configuração da aplicação não diz onde está a UDL: a do diretório corrente não vale
            Assert.Throws<ArgumentException>(() => new DALDados("TESTEUDL", string.Empty));
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(diretorioAnterior);
            if (configAnterior != null)
                Ambiente.SetaArquivoConfig(configAnterior.ToString());
            else
                AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", null);
            Directory.Delete(pasta, true);
        }
    }
}
