using System;
using System.Diagnostics;
using System.IO;

namespace TELVOVIO.Testes
{
    /// <summary>
    /// MariaDB privado de um projeto de testes, iniciado por stubs/mariadb/start.sh para a pasta de
    /// destino (UDLs e MLIB_SECURITY.INI gravados nela) e parado por stop.sh.
    /// </summary>
    public sealed class MariaDb : IDisposable
    {
        public static readonly string Raiz = AcharRaiz();

        private readonly string dir;
        private readonly string socket;

        public MariaDb(string pDestino)
        {
            foreach (string linha in Executar("bash", Path.Combine(Raiz, "stubs/mariadb/start.sh") + " " + pDestino).Saida.Split('\n'))
            {
                if (linha.StartsWith("MARIADB_DIR=")) dir = linha.Substring(12);
                if (linha.StartsWith("MARIADB_SOCKET=")) socket = linha.Substring(15);
            }
            if (socket == null)
                throw new InvalidOperationException("MariaDB não iniciado");
        }

        /// <summary>
        /// Executa SQL como root pelo cliente mariadb; devolve as linhas do resultado (sem cabeçalho).
        /// </summary>
        public string Sql(string pBase, string pSql)
        {
            var r = Executar("mariadb", "--no-defaults -uroot -N -B --socket=" + socket + " " + pBase, pSql);
            if (r.Codigo != 0)
                throw new InvalidOperationException(r.Saida);
            return r.Saida.Trim();
        }

        public void Dispose()
        {
            Executar("bash", Path.Combine(Raiz, "stubs/mariadb/stop.sh") + " " + dir);
        }

        /// <summary>
        /// Executa o programa e espera o fim; stdout e stderr juntos em Saida.
        /// </summary>
        public static (int Codigo, string Saida) Executar(string pPrograma, string pArgumentos, string pEntrada = null, string pDiretorio = null)
        {
            var info = new ProcessStartInfo(pPrograma, pArgumentos)
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = pDiretorio ?? Raiz
            };
            using (var p = Process.Start(info))
            {
                var erro = p.StandardError.ReadToEndAsync();
                if (pEntrada != null)
                    p.StandardInput.Write(pEntrada);
                p.StandardInput.Close();
                string saida = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return (p.ExitCode, saida + erro.Result);
            }
        }

        private static string AcharRaiz()
        {
            var d = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(d.FullName, "stubs/mariadb/start.sh")))
                d = d.Parent;
            return d.FullName;
        }
    }

    /// <summary>
    /// Pasta de destino temporária com o seu MariaDB; ao fim, para o banco e apaga a pasta.
    /// </summary>
    public class DestinoComBanco : IDisposable
    {
        public readonly string Destino = Directory.CreateTempSubdirectory("telvovio-tests").FullName;
        public MariaDb Banco { get; private set; }

        /// <summary>
        /// Inicia o MariaDB da pasta (já com Procs/&lt;UDL&gt; e SqlUtil.config) e roda pPreparar;
        /// se algo falhar, para o banco e apaga a pasta.
        /// </summary>
        protected void Iniciar(Action pPreparar)
        {
            Banco = new MariaDb(Destino);
            try
            {
                pPreparar();
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        public void Dispose()
        {
            Banco.Dispose();
            Directory.Delete(Destino, true);
        }
    }
}
