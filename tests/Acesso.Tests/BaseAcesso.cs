using System;
using System.IO;
using TELVOVIO.Dados;
using TELVOVIO.Testes;
using Xunit;

namespace TELVOVIO.ZALRADORAcesso.Tests
{
    /// <summary>
    /// Bases de acesso BPOACECONSIG e BPOACECARTAO num MariaDB próprio, com as tabelas de
    /// sql/schema.sql (aplicado por start.sh) e as procedures de sql/Procs criadas pelo CriarProc,
    /// como o -C do utilitário.
    /// </summary>
    public sealed class BaseAcesso : DestinoComBanco
    {
        public static readonly string[] Bases = { "BPOACECONSIG", "BPOACECARTAO" };

        public BaseAcesso()
        {
            string sql = Path.Combine(MariaDb.Raiz, "TELVOVIO.ZALRADORAcesso", "sql");
            foreach (string udl in Bases)
            {
                string pasta = Directory.CreateDirectory(Path.Combine(Destino, CriarProc.PASTA_PROCS, udl)).FullName;
                foreach (string arquivo in Directory.GetFiles(Path.Combine(sql, "Procs"), "*.sql"))
                    File.Copy(arquivo, Path.Combine(pasta, Path.GetFileName(arquivo)));
            }
            File.WriteAllText(Path.Combine(Destino, CriarProc.ARQUIVO_CONFIG), "<appSettings><add key=\"TipoBanco\" value=\"MySQL\" /></appSettings>");
            Iniciar(() =>
            {
                Ambiente.SetaArquivoConfig(Path.Combine(Destino, CriarProc.ARQUIVO_CONFIG));
                int erros = CriarProc.CriarProcs(false, Destino, string.Empty);
                if (erros != 0)
                    throw new InvalidOperationException(erros + " procedures não criadas");
            });
        }
    }

    [CollectionDefinition("Acesso")]
    public class ColecaoAcesso : ICollectionFixture<BaseAcesso>
    {
    }
}
