/*
 * Integration tests that run the compiled TELVOVIO.SQL tool as a separate dotnet process on
 * folders copied from stubs/sample. They then check the exit code, the output and what the tool
 * left in the database reached through Banco. Ferramenta builds and runs the command lines.
 * Amostra is an xUnit class fixture, so each test class shares one copy and its database, and
 * Amostra offers helpers that list Udls, .sql scripts and stored procedures. Because that state is
 * shared, most tests first drop or recreate procedures themselves, and tests that change files
 * work on a fresh temporary copy that they delete after the run.
 */
using System;
using System.IO;
using System.Linq;
using TELVOVIO.Dados;
using TELVOVIO.Testes;
using TELVOVIO.ZALRADORAcesso.BLL;
using Xunit;
using static TELVOVIO.ZALRADORAcesso.DML.TiposAcesso;

namespace TELVOVIO.SQL.Tests
{
    /// <summary>
    /// Cópia de stubs/sample com um MariaDB próprio (UDLs e MLIB_SECURITY.INI gravados na cópia).
    /// </summary>
    public sealed class Amostra : DestinoComBanco
    {
        /// <summary>
        /// The sample is copied into Destino before Iniciar runs, and Iniciar receives an empty
        /// action.
        /// </summary>
        public Amostra()
        {
            Ferramenta.Copiar(Path.Combine(MariaDb.Raiz, "stubs", "sample"), Destino);
            Iniciar(() => { });
        }

        /// <summary>
        /// Each subfolder of Procs names one Udl, and that same name is the first argument passed
        /// to Banco.Sql when querying that Udl's database.
        /// </summary>
        public string[] Udls => Directory.GetDirectories(Path.Combine(Destino, "Procs")).Select(Path.GetFileName).ToArray();

        /// <summary>
        /// Script names have no .sql extension and are sorted ordinally, so they compare element by
        /// element with Procedures. The tests expect each script to create a procedure with the
        /// script's own name.
        /// </summary>
        public string[] Scripts(string pUdl) =>
            Directory.GetFiles(Path.Combine(Destino, "Procs", pUdl), "*.sql").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n, StringComparer.Ordinal).ToArray();

        /// <summary>
        /// Output lines are split with empty entries dropped, so a database with no procedures
        /// gives an empty array. The ordinal sort runs again after the SQL ORDER BY so that both
        /// lists use the same ordering.
        /// </summary>
        public string[] Procedures(string pUdl) =>
            Banco.Sql(pUdl, "SELECT ROUTINE_NAME FROM information_schema.ROUTINES WHERE ROUTINE_SCHEMA = DATABASE() ORDER BY 1")
                .Split('\n', StringSplitOptions.RemoveEmptyEntries).OrderBy(n => n, StringComparer.Ordinal).ToArray();

        /// <summary>
        /// Drops every procedure in every Udl, giving tests a known empty starting point; each
        /// Udl's procedure list is read before its drops.
        /// </summary>
        public void RemoverTodas()
        {
            foreach (string udl in Udls)
                foreach (string proc in Procedures(udl))
                    Banco.Sql(udl, "DROP PROCEDURE " + proc);
        }
    }

    /// <summary>
    /// O utilitário compilado, rodado com dotnet na pasta de destino.
    /// </summary>
    public static class Ferramenta
    {
        /// <summary>
        /// The name of the folder above the test assembly's output folder is used between bin and
        /// the framework folder. For example, a BaseDirectory ending in
        /// bin/Release/&lt;framework&gt;/ makes the tool be looked for under
        /// TELVOVIO.SQL/bin/Release.
        /// </summary>
        private static readonly string Dll = Path.Combine(MariaDb.Raiz, "TELVOVIO.SQL", "bin",
            new DirectoryInfo(AppContext.BaseDirectory.TrimEnd('/')).Parent.Name, "net10.0", "TELVOVIO.SQL.dll");

        /// <summary>
        /// Runs the tool with the given arguments in the working folder pDestino and returns its
        /// exit code and output. It passes null where Menu passes the key.
        /// </summary>
        public static (int Codigo, string Saida) Rodar(string pArgumentos, string pDestino) =>
            MariaDb.Executar("dotnet", Dll + " " + pArgumentos, null, pDestino);

        /// <summary>
        /// Menu sem opção num terminal (script cria o pseudo-terminal), respondido com a tecla.
        /// </summary>
        public static (int Codigo, string Saida) Menu(string pTecla, string pDestino) =>
            MariaDb.Executar("script", "-qec \"dotnet " + Dll + " -P " + pDestino + "\" /dev/null", pTecla, pDestino);

        /// <summary>
        /// cp -rL copies the folder's contents (the trailing /.) and follows symbolic links, so the
        /// copy holds real files that tests can overwrite without touching the source. A nonzero
        /// exit fails the test at once.
        /// </summary>
        public static void Copiar(string pOrigem, string pDestino) =>
            Assert.Equal(0, MariaDb.Executar("cp", "-rL " + pOrigem + "/. " + pDestino).Codigo);
    }

    /// <summary>
    /// Runs the tool on bad or minimal input, with each test preparing its own temporary folder or
    /// none.
    /// </summary>
    public class OpcoesTests
    {
        [Fact]
        public void Ajuda_ListaAsOpcoes()
        {
            var r = Ferramenta.Rodar("--help", MariaDb.Raiz);

            Assert.Equal(0, r.Codigo);
            Assert.Contains("criarNaoExistente", r.Saida);
        }

        [Fact]
        public void DiretorioInexistente_AvisaESai1()
        {
            // The path given to -P does not exist, and the tool's message must name it.
            var r = Ferramenta.Rodar("-C -P /tmp/pasta-que-nao-existe", MariaDb.Raiz);

            Assert.Equal(1, r.Codigo);
            Assert.Contains("Diretório /tmp/pasta-que-nao-existe não existe", r.Saida);
        }

        [Fact]
        public void GravarRotinasAcesso_SemSitemap_AvisaESai1()
        {
            // An empty temporary folder has no sitemap, so -A stops with code 1. The folder is
            // deleted before the asserts so that a failing assert leaves nothing behind.
            string pasta = Directory.CreateTempSubdirectory("sql-tests-sem-sitemap").FullName;

            var r = Ferramenta.Rodar("-A -P " + pasta, pasta);
            Directory.Delete(pasta, true);

            Assert.Equal(1, r.Codigo);
            Assert.Contains("Arquivo sitemap não encontrado", r.Saida);
        }

        /// <summary>
        /// -I não usa o banco: o código de saída é o que GravaLog.ConfigureNLog da aplicação devolve
        /// (0 com o NLog.config da aplicação, 1 sem ele).
        /// </summary>
        [Theory]
        [InlineData(true, 0)]
        [InlineData(false, 1)]
        public void GravarRegrasLogApi_SaiComORetornoDaAplicacao(bool pComNLogConfig, int pCodigo)
        {
            string pasta = Directory.CreateTempSubdirectory("sql-tests-log").FullName;
            Ferramenta.Copiar(Path.Combine(MariaDb.Raiz, "stubs", "sample"), pasta);
            // Deleting NLog.config from the copy is the only difference between the two rows.
            if (!pComNLogConfig)
                File.Delete(Path.Combine(pasta, "NLog.config"));

            var r = Ferramenta.Rodar("-I -P " + pasta, pasta);
            Directory.Delete(pasta, true);

            Assert.Equal(pCodigo, r.Codigo);
            Assert.Contains("Aguarde... Cadastrando regras log API", r.Saida);
        }

        /// <summary>
        /// Um erro na opção escolhida é mostrado e sai com -1 (255), não com o 0 do sucesso:
        /// -M ainda não implementada, -A com um Web.sitemap que não é XML válido.
        /// </summary>
        [Theory]
        [InlineData("-M", "NotImplementedException")]
        [InlineData("-A", "XmlException")]
        public void ErroNaOpcao_MostraOErroESaiComFalha(string pOpcao, string pErro)
        {
            string pasta = Directory.CreateTempSubdirectory("sql-tests-erro-opcao").FullName;
            Ferramenta.Copiar(Path.Combine(MariaDb.Raiz, "stubs", "sample"), pasta);
            // Both rows get the same truncated sitemap, which -A fails to parse with XmlException;
            // for -M the expected error is NotImplementedException.
            File.WriteAllText(Path.Combine(pasta, "Web.sitemap"), "<siteMap>");

            var r = Ferramenta.Rodar(pOpcao + " -P " + pasta, pasta);
            Directory.Delete(pasta, true);

            // A process exit code of -1 is seen by the parent as 255, because only its low eight
            // bits are kept.
            Assert.Equal(255, r.Codigo);
            Assert.Contains("Ocorreu um erro: ", r.Saida);
            Assert.Contains(pErro, r.Saida);
        }
    }

    /// <summary>
    /// Shares one Amostra copy and database across its tests, so each test fixes its own starting
    /// state before running the tool.
    /// </summary>
    public class CriacaoTests : IClassFixture<Amostra>
    {
        private readonly Amostra amostra;

        public CriacaoTests(Amostra pAmostra)
        {
            amostra = pAmostra;
        }

        [Fact]
        public void Criar_CriaTodasAsProceduresChamaveis()
        {
            // Starting with no procedures proves that -C created each one rather than finding it
            // already there.
            amostra.RemoverTodas();

            var r = Ferramenta.Rodar("-C -P " + amostra.Destino, amostra.Destino);

            Assert.Equal(0, r.Codigo);
            // For every Udl the procedures must match the scripts exactly, so no script was
            // skipped and nothing extra was created.
            foreach (string udl in amostra.Udls)
                Assert.Equal(amostra.Scripts(udl), amostra.Procedures(udl));
            // One created procedure is also called with inputs to show it runs; Banco.Sql
            // separates the two selected columns with a tab.
            Assert.Equal("350.00\tS", amostra.Banco.Sql("BPOCONSIG", "CALL FI_SP_VALIDAR_MARGEM(1000, 300, @m, @a); SELECT @m, @a"));
        }

        [Fact]
        public void CriarNaoExistentes_CriaSoAQueFalta()
        {
            // Running -C first makes every procedure exist whatever earlier tests left, so exactly
            // one is missing after the drop.
            Ferramenta.Rodar("-C -P " + amostra.Destino, amostra.Destino);
            amostra.Banco.Sql("BPOBACK", "DROP PROCEDURE FI_SP_LISTAR_VENCIMENTOS");

            var r = Ferramenta.Rodar("-N -P " + amostra.Destino, amostra.Destino);

            Assert.Equal(0, r.Codigo);
            // Exactly one output line may report a creation, so -N must skip procedures that
            // already exist.
            Assert.Single(r.Saida.Split('\n'), l => l.Contains(" criada na base"));
            Assert.Contains("Procedure FI_SP_LISTAR_VENCIMENTOS criada na base BPOBACK", r.Saida);
            Assert.Equal(amostra.Scripts("BPOBACK"), amostra.Procedures("BPOBACK"));
        }

        [Fact]
        public void UmaUdl_SoTocaSuaBase()
        {
            amostra.RemoverTodas();

            // -B limits the run to one Udl, so the two other Udls must stay empty after
            // RemoverTodas.
            var r = Ferramenta.Rodar("-C -B BPOCONSIG -P " + amostra.Destino, amostra.Destino);

            Assert.Equal(0, r.Codigo);
            Assert.Equal(amostra.Scripts("BPOCONSIG"), amostra.Procedures("BPOCONSIG"));
            Assert.Empty(amostra.Procedures("BPOBACK"));
            Assert.Empty(amostra.Procedures("BPOACECONSIG"));
        }

        [Fact]
        public void ScriptComErro_ERegistradoEContadoEOsDemaisCriados()
        {
            // The broken script goes into a private copy so the shared sample keeps only valid
            // scripts; the misspelled SELEC makes its CREATE PROCEDURE fail.
            string copia = Directory.CreateTempSubdirectory("sql-tests-erro").FullName;
            Ferramenta.Copiar(amostra.Destino, copia);
            File.WriteAllText(Path.Combine(copia, "Procs", "BPOBACK", "FI_SP_COM_ERRO.sql"), "CREATE PROCEDURE FI_SP_COM_ERRO() BEGIN SELEC 1; END");
            // Dropping everything lets the check below show that the valid procedures were still
            // created after the failure.
            amostra.RemoverTodas();

            var r = Ferramenta.Rodar("-C -B BPOBACK -P " + copia, copia);
            Directory.Delete(copia, true);

            // Code 1 reports the failed script. The shared sample's Scripts list, which lacks the
            // broken script, must still match the database, so the run continued past the error.
            Assert.Equal(1, r.Codigo);
            Assert.Contains("Erro ao criar a procedure FI_SP_COM_ERRO na base BPOBACK", r.Saida);
            Assert.Equal(amostra.Scripts("BPOBACK"), amostra.Procedures("BPOBACK"));
        }

        [Theory]
        [InlineData("", false)]
        [InlineData("-L Debug", true)]
        public void NivelDeLog(string pOpcao, bool pMostraDebug)
        {
            // The extra -L Debug is the only difference between the rows; without it, no output
            // line carries the DEBUG level.
            var r = Ferramenta.Rodar("-N -B BPOBACK " + pOpcao + " -P " + amostra.Destino, amostra.Destino);

            Assert.Equal(0, r.Codigo);
            Assert.Equal(pMostraDebug, r.Saida.Contains(" DEBUG "));
        }

        /// <summary>
        /// The C row includes the carriage return because its text is a prefix of the longer N
        /// message, and without it the C row would also match N's output.
        /// </summary>
        [Theory]
        [InlineData("C", "Aguarde... Criando recursos\r", 0)]
        [InlineData("N", "Aguarde... Criando recursos não existentes", 0)]
        [InlineData("S", "[S] Sair", 1)]
        [InlineData("A", "Aguarde... Cadastrando rotinas no acesso", 0)]
        [InlineData("R", "Aguarde... Cadastrando parametros de rotinas no acesso", 0)]
        public void Menu_ExecutaATeclaEscolhida(string pTecla, string pTexto, int pCodigo)
        {
            // A e R gravam no banco de acesso, cujas procedures outro teste pode ter removido
            Ferramenta.Rodar("-N -B BPOACECONSIG -P " + amostra.Destino, amostra.Destino);

            var r = Ferramenta.Menu(pTecla, amostra.Destino);

            Assert.Equal(pCodigo, r.Codigo);
            Assert.Contains(pTexto, r.Saida);
            // Every key but S starts a task announced with Aguarde, so the S row must print none.
            Assert.Equal(pTecla != "S", r.Saida.Contains("Aguarde"));
        }
    }

    /// <summary>
    /// -A e -R na cópia da amostra (stand-in WebAppBackOffice), com as procedures do acesso criadas pelo -N;
    /// o que foi gravado é lido pelo próprio acesso (BKS.Acesso), na base do "Produto" da amostra.
    /// </summary>
    public class AcessoTests : IClassFixture<Amostra>
    {
        /// <summary>
        /// The Produto built from code 1 is passed to the access readers that read back what the
        /// tool wrote.
        /// </summary>
        private static readonly TipoProduto Produto = ConverterTipoProduto(1);

        // Web.sitemap: "Bancos" (CADBANCO) a aplicação não oferece e "-" não vira rotina.
        private static readonly string[] RotinasSitemap =
        {
            "BPOBACK||BackOffice|BackOffice|",
            "BPOBACK||Cadastros|1_Cadastros do BackOffice|0",
            "BPOBACK|CADCLIENTE|Clientes|Cadastro de clientes|00",
            "BPOBACK||Tabelas|2_Tabelas|01",
            "BPOBACK|CADTAXA|Taxas|Taxas|010",
            "BPOBACK||Relatórios|3_Relatórios|1",
            "BPOBACK|RELPRODUCAO|Produção|Relatório de produção|10"
        };

        // Depois as funcionalidades de RotinasFuncionalidades.xml.
        private static readonly string[] RotinasFuncionalidades =
        {
            "BPOBACK||Propostas|Propostas|A",
            "BPOBACK|FNAPROVAR|Aprovar proposta|Permite aprovar propostas|AA",
            "BPOBACK||Documentos|1_Documentos|AB",
            "BPOBACK|FNEXPORTAR|Exportar|Exportar|ABA"
        };

        private readonly Amostra amostra;

        /// <summary>
        /// Before every test, -N recreates any missing procedure in BPOACECONSIG. The access
        /// library is then pointed at the copy's config file, so BoRotinas and BoParametrosRotina
        /// read the same database the tool wrote to.
        /// </summary>
        public AcessoTests(Amostra pAmostra)
        {
            amostra = pAmostra;
            Ferramenta.Rodar("-N -B BPOACECONSIG -P " + amostra.Destino, amostra.Destino);
            Ambiente.SetaArquivoConfig(Path.Combine(amostra.Destino, CriarProc.ARQUIVO_CONFIG));
        }

        [Fact]
        public void GravarRotinasAcesso_GravaSitemapEFuncionalidades_UmaVezSo()
        {
            // Expected rows have the form
            // NomeSistema|NomeRotina|DescricaoRotina|DescricaoMenu|Nivel. Group rows have an empty
            // NomeRotina, the root row has an empty Nivel, and a child's Nivel extends its
            // parent's, as 010 extends 01, which extends 0.
            string[] esperadas = RotinasSitemap.Concat(RotinasFuncionalidades).ToArray();

            // -A runs twice; the second run must succeed and each row must still appear once, so
            // rotinas already recorded are not duplicated.
            Assert.Equal(0, Ferramenta.Rodar("-A -P " + amostra.Destino, amostra.Destino).Codigo);
            var r = Ferramenta.Rodar("-A -P " + amostra.Destino, amostra.Destino);

            Assert.Equal(0, r.Codigo);
            // -A also writes RegrasDeAcesso.xml, naming the procedure and Udl it used.
            Assert.Contains("<Regra Procedure=\"JD_SP_BPOACE_ROTINAS_INCLUIR\" Udl=\"BPOACECONSIG\">", File.ReadAllText(Path.Combine(amostra.Destino, "RegrasDeAcesso.xml")));
            Assert.Equal(esperadas, new BoRotinas(Produto).ConsultarRotinasSistema("BPOBACK")
                .Select(x => string.Join("|", x.NomeSistema, x.NomeRotina, x.DescricaoRotina, x.DescricaoMenu, x.Nivel)));
            // The raw table, read in ROID order, must hold the same rows in the expected order.
            // Banco.Sql separates columns with tabs and rows with newlines, hence the Join and the
            // Replace.
            Assert.Equal(string.Join("\n", esperadas).Replace('|', '\t'),
                amostra.Banco.Sql("BPOACECONSIG", "SELECT RONOMESIS, RONOMEROT, RODESCRICAO, RODESCRMENU, RONIVEL FROM ROTINAS ORDER BY ROID"));
        }

        /// <summary>
        /// Web.sitemap sem a declaração XML grava o mesmo menu; sem nenhuma rotina que a aplicação
        /// oferece, o menu inteiro é podado e fica só o sistema, seguido das funcionalidades.
        /// </summary>
        [Theory]
        [InlineData("<?xml version=\"1.0\" encoding=\"utf-8\" ?>", "", 7)]
        [InlineData("roles=\"BPOBACK_", "roles=\"BPOBACK_X", 1)]
        public void GravarRotinasAcesso_SitemapTrocado_GravaOQueSobraDoMenu(string pDe, string pPara, int pRotinasSitemap)
        {
            // The first row drops the XML declaration, and all seven sitemap rows remain. The
            // second row changes every roles prefix so none matches, and Take keeps only the
            // system row before the funcionalidades.
            var r = GravarRotinasAcessoNaCopia("Web.sitemap", x => x.Replace(pDe, pPara));

            Assert.Equal(0, r.Codigo);
            Assert.DoesNotContain("Ocorreu um erro", r.Saida);
            Assert.Equal(RotinasSitemap.Take(pRotinasSitemap).Concat(RotinasFuncionalidades), RotinasGravadas());
        }

        /// <summary>
        /// Cada grupo de topo das funcionalidades tem o seu código ("A", "B"), e os filhos o seguem.
        /// </summary>
        [Fact]
        public void GravarRotinasAcesso_DoisGruposDeFuncionalidades_CodigosDistintos()
        {
            // The lambda ignores the original text and writes two top-level grupos with one item
            // each. With no description attribute, each item's DescricaoRotina repeats its title,
            // and group titles carry no numeric prefix.
            var r = GravarRotinasAcessoNaCopia("RotinasFuncionalidades.xml", x =>
                "<funcionalidades>\n" +
                "  <grupo title=\"Propostas\"><item title=\"Aprovar proposta\" roles=\"BPOBACK_FNAPROVAR\" /></grupo>\n" +
                "  <grupo title=\"Documentos\"><item title=\"Exportar\" roles=\"BPOBACK_FNEXPORTAR\" /></grupo>\n" +
                "</funcionalidades>\n");

            Assert.Equal(0, r.Codigo);
            Assert.Equal(RotinasSitemap.Concat(new[]
            {
                "BPOBACK||Propostas|Propostas|A",
                "BPOBACK|FNAPROVAR|Aprovar proposta|Aprovar proposta|AA",
                "BPOBACK||Documentos|Documentos|B",
                "BPOBACK|FNEXPORTAR|Exportar|Exportar|BA"
            }), RotinasGravadas());
        }

        /// <summary>
        /// -A numa cópia da amostra (mesmo banco) com um dos seus arquivos trocado.
        /// </summary>
        private (int Codigo, string Saida) GravarRotinasAcessoNaCopia(string pArquivo, Func<string, string> pTroca)
        {
            string copia = Directory.CreateTempSubdirectory("sql-tests-acesso").FullName;
            Ferramenta.Copiar(amostra.Destino, copia);
            string arquivo = Path.Combine(copia, pArquivo);
            string original = File.ReadAllText(arquivo);
            File.WriteAllText(arquivo, pTroca(original));
            // Guards against a replacement that changes nothing, which would let the test pass on
            // the unmodified sample.
            Assert.NotEqual(original, File.ReadAllText(arquivo));

            var r = Ferramenta.Rodar("-A -P " + copia, copia);
            // The copy is deleted before the caller asserts, so it is removed even when an assert
            // fails.
            Directory.Delete(copia, true);
            return r;
        }

        /// <summary>
        /// Reads the BPOBACK rotinas back through the access library and formats each one like the
        /// expected strings.
        /// </summary>
        private string[] RotinasGravadas() =>
            new BoRotinas(Produto).ConsultarRotinasSistema("BPOBACK")
                .Select(x => string.Join("|", x.NomeSistema, x.NomeRotina, x.DescricaoRotina, x.DescricaoMenu, x.Nivel)).ToArray();

        [Fact]
        public void GravarParametrosRotina_GravaOsParametrosDaAplicacao()
        {
            // -R records the sample's parameters per routine: CADTAXA must list two, numbered 1
            // and 2 in order, and RELPRODUCAO exactly one.
            var r = Ferramenta.Rodar("-R -P " + amostra.Destino, amostra.Destino);

            Assert.Equal(0, r.Codigo);
            var bo = new BoParametrosRotina(Produto);
            Assert.Equal(new[] { "1 TAXAMAXIMA Taxa máxima ao mês", "2 TAXAMINIMA Taxa mínima ao mês" },
                bo.ListarParametrosRotina("CADTAXA").Select(p => $"{p.NumeroSequencial} {p.NomeParametro} {p.DescricaoParametro}"));
            Assert.Equal("DIASRETROATIVOS", Assert.Single(bo.ListarParametrosRotina("RELPRODUCAO")).NomeParametro);
        }
    }
}
