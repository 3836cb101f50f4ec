/*
 * Integration tests that run the ZALRADORAcesso business objects against the real databases of the
 * BaseAcesso fixture. Each test writes through a Bo class and reads the data back through that
 * class or through raw SQL on baseAcesso.Banco. Data persists across the collection, so each test
 * uses its own routine names, IP prefix or sequence number. Consig is the cast of 1, which the
 * ParametrosAcesso theory shows is stored in BPOACECONSIG.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TELVOVIO.ZALRADORAcesso.BLL;
using TELVOVIO.ZALRADORAcesso.DML;
using TELVOVIO.ZALRADORPadrao.DML;
using Xunit;
using static TELVOVIO.ZALRADORAcesso.DML.TiposAcesso;
using ParametroTool = TELVOVIO.Modulos.DML.ParametrosRotina;

namespace TELVOVIO.ZALRADORAcesso.Tests
{
    /// <summary>
    /// Tests in the "Acesso" collection share one BaseAcesso and do not run in parallel with each
    /// other.
    /// </summary>
    [Collection("Acesso")]
    public class AcessoTests
    {
        // O utilitário converte a chave "Produto" da configuração (1: consignado).
        private static readonly TipoProduto Consig = ConverterTipoProduto(1);
        private readonly BaseAcesso baseAcesso;

        public AcessoTests(BaseAcesso pBase)
        {
            baseAcesso = pBase;
        }

        /// <summary>
        /// Builds the tool-side parameter type with the description "Desc " + name and no content.
        /// </summary>
        private static ParametroTool Parametro(string pRotina, int pSeq, string pNome) =>
            new ParametroTool { NomeRotina = pRotina, Sequencial = pSeq, NomeParametro = pNome, DescricaoParametro = "Desc " + pNome };

        [Fact]
        public void ParametrosRotina_IncluidosComoOUtilitario_SaoListadosPorRotinaESequencia()
        {
            var bo = new BoParametrosRotina(Consig);
            // Inserted out of order (sequence 2 before 1) and alongside a second routine, to show
            // that the listing filters by routine and sorts by sequence.
            bo.IncluirParametrosRotina(new List<ParametroTool> { Parametro("ROTLISTA", 2, "PRAZO"), Parametro("ROTLISTA", 1, "TAXA"), Parametro("ROTSEQ", 7, "LIMITE") });

            var lista = bo.ListarParametrosRotina("ROTLISTA");
            Assert.Equal(new[] { "TAXA", "PRAZO" }, lista.Select(p => p.NomeParametro));
            Assert.Equal(new[] { 1, 2 }, lista.Select(p => p.NumeroSequencial));
            // Inclusion stores Conteudo as an empty string, not null.
            Assert.All(lista, p => Assert.Equal(string.Empty, p.Conteudo));
            Assert.Equal("Desc TAXA", lista[0].DescricaoParametro);

            // No other test uses sequence 7, so exactly one parameter matches, the one from
            // ROTSEQ.
            var seq = Assert.Single(bo.ListarParametrosRotinaSeq(7));
            Assert.Equal(("ROTSEQ", "LIMITE"), (seq.NomeRotina, seq.NomeParametro));
        }

        [Fact]
        public void ParametrosRotina_AtualizadosGravamOValor_EReinclusaoNaoApaga()
        {
            var bo = new BoParametrosRotina(Consig);
            bo.IncluirParametrosRotina(new List<ParametroTool> { Parametro("ROTATU", 1, "TAXA"), Parametro("ROTATU", 2, "PRAZO") });

            // Sets TAXA to "1,5"; the re-inclusion that follows must keep that value, add no
            // duplicate row and leave PRAZO empty.
            bo.AtualizarParametroRotina("ROTATU", new Dictionary<string, string> { { "TAXA", "1,5" } });
            bo.IncluirParametrosRotina(new List<ParametroTool> { Parametro("ROTATU", 1, "TAXA") });

            var parametros = bo.ConsultarParametrosRotina("ROTATU");
            Assert.Equal(2, parametros.Count);
            Assert.Equal("1,5", parametros.Single(p => p.NomeParametro == "TAXA").Conteudo);
            Assert.Equal(string.Empty, parametros.Single(p => p.NomeParametro == "PRAZO").Conteudo);
        }

        /// <summary>
        /// Target type for the JSON reads; Dias is an int even though the stored JSON quotes it,
        /// and the read at the end still expects 30.
        /// </summary>
        public class Limites
        {
            public string Maximo { get; set; }
            public int Dias { get; set; }
        }

        [Fact]
        public void ParametrosJson_AtualizadoELido()
        {
            var bo = new BoParametrosJson(Consig);
            // Before any update the routine has no JSON, so the read returns null.
            Assert.Null(bo.ConsultarParametroJson<Limites>("ROTJSON"));

            bo.AtualizarParametroJson("ROTJSON", "{\"Maximo\":\"100\",\"Dias\":\"5\"}");
            // The second update replaces the first, so only "250,00" and 30 are read back.
            bo.AtualizarParametroJson("ROTJSON", "{\"Maximo\":\"250,00\",\"Dias\":\"30\"}");

            var limites = bo.ConsultarParametroJson<Limites>("ROTJSON");
            Assert.Equal(("250,00", 30), (limites.Maximo, limites.Dias));
            Assert.Equal("250,00", bo.ConsultarParametroJson<Dictionary<string, string>>("ROTJSON")["Maximo"]);
        }

        /// <summary>
        /// An empty string and a truncated object must each throw ArgumentException and leave no
        /// row in PARAMETROSROTINAJSON.
        /// </summary>
        [Theory]
        [InlineData("")]
        [InlineData("{Maximo:")]
        public void ParametrosJson_JsonInvalido_NaoGrava(string pJson)
        {
            var bo = new BoParametrosJson(Consig);
            Assert.Throws<ArgumentException>(() => bo.AtualizarParametroJson("ROTJSONINV", pJson));
            Assert.Equal("0", baseAcesso.Banco.Sql("BPOACECONSIG", "SELECT COUNT(*) FROM PARAMETROSROTINAJSON WHERE PJNOMEROT = 'ROTJSONINV'"));
        }

        [Fact]
        public void Sistemas_ListaOsSistemasDaBase()
        {
            var sistemas = new BoSistemas(Consig).ConsultarSistemasDisponiveis();

            var back = Assert.Single(sistemas, s => s.NomeSistema == "BPOBACK");
            Assert.Equal("BackOffice", back.DescricaoSistema);
            Assert.True(back.CodigoSistema > 0);
            // The count of 6 and the BPOBACK row come from what the consignado base holds before
            // any test runs.
            Assert.Equal(6, sistemas.Count);
        }

        [Fact]
        public void IPsAcesso_IncluiAlteraExcluiEConsulta()
        {
            var bo = new BoIPsAcesso();
            bo.IncluirIPAcesso("10.1.0.1");
            bo.IncluirIPAcesso("10.1.0.2");
            int id = Assert.Single(bo.ObterIPsAcesso("10.1.0.2")).ID;

            // The update keeps the row's ID: afterwards the old IP finds nothing and the new IP
            // finds the same ID.
            bo.AlterarIPAcesso(id, "10.1.0.3");
            Assert.Empty(bo.ObterIPsAcesso("10.1.0.2"));
            Assert.Equal(id, Assert.Single(bo.ObterIPsAcesso("10.1.0.3")).ID);

            bo.ExcluirIPAcesso(id);
            Assert.Empty(bo.ObterIPsAcesso("10.1.0.3"));
            Assert.Single(bo.ObterIPsAcesso("10.1.0.1"));
        }

        [Fact]
        public void IPsAcesso_ListaPaginadaEQuantidade()
        {
            var bo = new BoIPsAcesso();
            foreach (string ip in new[] { "10.2.0.1", "10.2.0.2", "10.2.0.3" })
                bo.IncluirIPAcesso(ip);

            // The "10.2." prefix keeps these three rows apart from the 10.1 addresses used by the
            // other test.
            Assert.Equal(3, bo.ConsultarIPsAcesso_QtdListaPaginada("10.2."));
            // After the filter come a start offset and a page size: offset 0 gives rows 1–2 and
            // offset 2 gives row 3.
            Assert.Equal(new[] { "10.2.0.1", "10.2.0.2" }, bo.ConsultarIPsAcesso_ListaPaginada("10.2.", 0, 2).Select(i => i.IP));
            Assert.Equal(new[] { "10.2.0.3" }, bo.ConsultarIPsAcesso_ListaPaginada("10.2.", 2, 2).Select(i => i.IP));
            // An offset past the last row returns null, not an empty list.
            Assert.Null(bo.ConsultarIPsAcesso_ListaPaginada("10.2.", 4, 2));
            // An empty filter counts every IP, which is at least these three because other tests
            // add their own.
            Assert.True(bo.ConsultarIPsAcesso_QtdListaPaginada(string.Empty) >= 3);
        }

        /// <summary>
        /// Product 1 must write to BPOACECONSIG and product 2 to BPOACECARTAO; the inactivation
        /// days (31 or 32) differ per case, so the other base can be checked for them.
        /// </summary>
        [Theory]
        [InlineData(1, "BPOACECONSIG", "BPOACECARTAO")]
        [InlineData(2, "BPOACECARTAO", "BPOACECONSIG")]
        public void ParametrosAcesso_AtualizadosNaBaseDoProduto(int pProduto, string pBase, string pOutraBase)
        {
            var bo = new BoParametrosAcesso(ConverterTipoProduto(pProduto));
            bo.Atualizar(new ParametrosAcesso { QuantidadeDiasInativacaoUsuario = 60, DiasExpiracaoSenha = 90, ExpiraSenhaPrimeiroAcesso = true });
            // The second update overwrites the first, which includes clearing DiasExpiracaoSenha
            // from 90 to null.
            bo.Atualizar(new ParametrosAcesso { QuantidadeDiasInativacaoUsuario = 30 + pProduto, DiasExpiracaoSenha = null, ExpiraSenhaPrimeiroAcesso = true });

            var parametros = bo.Consultar();
            Assert.Equal(30 + pProduto, parametros.QuantidadeDiasInativacaoUsuario);
            Assert.Null(parametros.DiasExpiracaoSenha);
            Assert.True(parametros.ExpiraSenhaPrimeiroAcesso);
            // For product 1 the row reads 31, NULL and S separated by tabs: NULL for the cleared
            // value and S for true.
            Assert.Equal((30 + pProduto) + "\tNULL\tS", baseAcesso.Banco.Sql(pBase, "SELECT PAQTDDACUSU, PADIASEXPIRACAOSENHA, PAEXPIRASENHAPRIMEIROACESSO FROM PARAMETROSACESSO"));
            Assert.DoesNotContain((30 + pProduto) + "\t", baseAcesso.Banco.Sql(pOutraBase, "SELECT PAQTDDACUSU, PADIASEXPIRACAOSENHA FROM PARAMETROSACESSO"));
        }

        /// <summary>
        /// Each string array holds NomeRotina, DescricaoRotina, DescricaoMenu and Nivel, all under
        /// the system BPOTST.
        /// </summary>
        private static Rotinas Rotinas(params string[][] pLinhas) =>
            new Rotinas(pLinhas.Select(l => (TELVOVIO.ZALRADORPadrao.Interfaces.IRotina)new Rotina { NomeSistema = "BPOTST", NomeRotina = l[0], DescricaoRotina = l[1], DescricaoMenu = l[2], Nivel = l[3] }).ToList());

        [Fact]
        public void Rotinas_SitemapEFuncionalidadesReincluidosFicamUmaVez()
        {
            var bo = new BoRotinas(Consig);
            var sitemap = Rotinas(new[] { "", "Teste", "Teste", "" }, new[] { "", "Cadastros", "1_Cadastros", "0" }, new[] { "CADCLI", "Clientes", "Clientes", "00" });
            var funcionalidades = Rotinas(new[] { "", "Modulo", "Modulo", "A" }, new[] { "FNAPROVAR", "Aprovar", "Aprovar", "AA" }, new[] { "", "Outro", "Outro", "A" }, new[] { "FNREPROVAR", "Reprovar", "Reprovar", "AA" });

            // Both kinds are included twice per pass over two passes, yet each row must still
            // appear only once.
            for (int i = 0; i < 2; i++)
            {
                bo.IncluirRotinasSiteMap("BPOTST", sitemap);
                bo.IncluirRotinasFuncionalidades("BPOTST", funcionalidades);
                bo.IncluirRotinasFuncionalidades("BPOTST", funcionalidades);
            }

            var rotinas = bo.ConsultarRotinasSistema("BPOTST");
            // Order follows inclusion, with sitemap rows first and then funcionalidades; rows with
            // an empty NomeRotina are kept.
            Assert.Equal(new[] { "|Teste|Teste|", "|Cadastros|1_Cadastros|0", "CADCLI|Clientes|Clientes|00", "|Modulo|Modulo|A", "FNAPROVAR|Aprovar|Aprovar|AA", "|Outro|Outro|A", "FNREPROVAR|Reprovar|Reprovar|AA" },
                rotinas.Select(r => string.Join("|", r.NomeRotina, r.DescricaoRotina, r.DescricaoMenu, r.Nivel)));
            Assert.All(rotinas, r => Assert.Equal("BPOTST", r.NomeSistema));
            Assert.Empty(bo.ConsultarRotinasSistema("BPONADA"));
        }
    }
}
