/*
 * Runs IDALDados against a BPOTESTE database that BaseTeste builds once for the class, holding a
 * CLIENTE table, an insert procedure with an OUT id and a select procedure. The tests call these
 * positionally, by named and typed parameters, and inside a transaction, and check each output
 * value against what the select finds.
 */
using System;
using System.Data;
using System.IO;
using TELVOVIO.Dados;
using TELVOVIO.Testes;
using Xunit;

namespace TELVOVIO.Dados.Tests
{
    /// <summary>
    /// Base BPOTESTE num MariaDB próprio; a camada de dados acha a UDL e MLIB_SECURITY.INI pela
    /// pasta do SqlUtil.config, como no utilitário.
    /// </summary>
    public sealed class BaseTeste : DestinoComBanco
    {
        public BaseTeste()
        {
            Directory.CreateDirectory(Path.Combine(Destino, "Procs", "BPOTESTE"));
            File.WriteAllText(Path.Combine(Destino, CriarProc.ARQUIVO_CONFIG), "<appSettings><add key=\"TipoBanco\" value=\"MySQL\" /></appSettings>");
            // Set before Iniciar and before any test, so the data layer finds BPOTESTE through
            // this config's folder.
            Ambiente.SetaArquivoConfig(Path.Combine(Destino, CriarProc.ARQUIVO_CONFIG));
            // DELIMITER // makes each procedure end at //, so the semicolons inside BEGIN…END stay
            // part of its body.
            Iniciar(() => Banco.Sql("BPOTESTE", @"
CREATE TABLE CLIENTE (CLID INT AUTO_INCREMENT PRIMARY KEY, CLNOME VARCHAR(50));
DELIMITER //
CREATE PROCEDURE TESTE_SP_INCLUIR(IN pNOME VARCHAR(50), OUT pID INT)
BEGIN INSERT INTO CLIENTE (CLNOME) VALUES (pNOME); SET pID = LAST_INSERT_ID(); END//
CREATE PROCEDURE TESTE_SP_CONSULTAR(IN pNOME VARCHAR(50))
BEGIN SELECT CLID, CLNOME FROM CLIENTE WHERE CLNOME = pNOME; END//"));
        }
    }

    /// <summary>
    /// Shares the "Ambiente" collection because the fixture calls the static
    /// Ambiente.SetaArquivoConfig, so these tests do not run in parallel with others in that
    /// collection.
    /// </summary>
    [Collection("Ambiente")]
    public class DALDadosTests : IClassFixture<BaseTeste>
    {
        private readonly IDALDados dados = FactoryDados.CreateDALDados("BPOTESTE");

        private DataTable Consultar(string pNome)
        {
            object[] valores = { pNome };
            return dados.GetDataSet("TESTE_SP_CONSULTAR", ref valores).Tables[0];
        }

        [Fact]
        public void ChamadaPosicional_DevolveParametroDeSaida()
        {
            // The values follow the procedure's parameter order; slot 1 holds a placeholder that
            // the OUT pID replaces.
            object[] valores = { "ana", 0 };

            Assert.Equal(0, dados.ExecuteCmd("TESTE_SP_INCLUIR", ref valores));

            Assert.Equal("ana", Consultar("ana").Rows[0]["CLNOME"]);
            Assert.Equal(Convert.ToInt32(Consultar("ana").Rows[0]["CLID"]), Convert.ToInt32(valores[1]));
        }

        [Fact]
        public void ChamadaNomeada_DevolveParametroDeSaida()
        {
            object[] valores = { "bia", null };

            // Names, DbTypes and directions are given explicitly, so null is enough as the output
            // placeholder.
            dados.ExecuteCmdSemValidacao("TESTE_SP_INCLUIR", new[] { "@pNOME", "@pID" }, ref valores,
                new[] { DbType.String, DbType.Int32 }, new[] { ParameterDirection.Input, ParameterDirection.Output });

            Assert.Equal(Convert.ToInt32(Consultar("bia").Rows[0]["CLID"]), Convert.ToInt32(valores[1]));
        }

        [Fact]
        public void Transacao_DesfeitaNaoGrava()
        {
            object[] valores = { "caio", 0 };

            dados.BeginTrans();
            dados.ExecuteCmd("TESTE_SP_INCLUIR", ref valores);
            // Inside the open transaction the row is already visible through the same dados
            // object; after Rollback it is gone.
            Assert.Equal(1, Consultar("caio").Rows.Count);
            dados.Rollback();

            Assert.Equal(0, Consultar("caio").Rows.Count);
        }
    }
}
