/*
 * Runs a console utility that sets up NLog and SQL configuration for a required directory and then
 * runs one database-resource task against it. Main parses the arguments into Opcoes and normalizes
 * the directory. It then calls ConfigurarConfig, which must come first because it assigns the
 * shared Logger. After that it reads the product setting and the sitemap flag into static fields,
 * optionally changes the log level, and hands off to Executar. Executar picks a task from the
 * flags; with none set, it shows the VerificarCMD menu and runs the Opcoes it returns. The exit
 * code comes back through a variable that the parser callbacks capture.
 */
using TELVOVIO;
using TELVOVIO.Dados;
using TELVOVIO.Util;
using CommandLine;
using NLog;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Text;

namespace TELVOVIO.SQL;

internal class Program
{
    [Flags]
    public enum LogLevels
    {
        NotDefined = -1,
        Trace = 0,
        Debug = 1,
        Info = 2,
        Warn = 3,
        Error = 4,
        Fatal = 5
    }

    /// <summary>
    /// Command-line switches bound by CommandLine's parser; of the task switches, Executar honours
    /// only the first set one in its own order.
    /// </summary>
    public class Opcoes
    {
        [Option('A', "gravarRotinaAcesso", Required = false, HelpText = "Gravar rotinas de acesso.")]
        public bool GravarRotinasAcesso { get; set; }

        [Option('I', "gravarRegrasLogApi", Required = false, HelpText = "Gravar regras log API.")]
        public bool GravarRegrasLogApi { get; set; }

        [Option('R', "gravarParametrosRotina", Required = false, HelpText = "Gravar parametros de rotina.")]
        public bool GravarParametrosRotina { get; set; }

        /// <summary>
        /// The value is split on ';', so "-B a.udl;b.udl" yields two entries, which Executar joins
        /// back into "a.udl;b.udl".
        /// </summary>
        [Option('B', "udls", Required = false, HelpText = "UDLs especificas para criação.", Separator = ';')]
        public IEnumerable<string> UDLs { get; set; }

        [Option('C', "criar", Required = false, HelpText = "Criar recursos.")]
        public bool Criar { get; set; }

        [Option('M', "gravarMetodosAcesso", Required = false, HelpText = "Criar somente recursos não existentes na base.", Hidden = true)]
        public bool GravarMetodosAcesso { get; set; }

        [Option('N', "criarNaoExistente", Required = false, HelpText = "Criar somente recursos não existentes na base.")]
        public bool CriarNaoExistentes { get; set; }

        /// <summary>
        /// The parser reports an error when this switch is absent, so WithParsed only runs with a
        /// directory given.
        /// </summary>
        [Option('P', "diretorio", Required = true, HelpText = "Diretório em qual será executado.")]
        public string DiretorioExecucao { get; set; }

        [Option('L', "logLevel", Required = false, HelpText = "Reconfigura nível do log")]
        public LogLevels? LogLevels { get; set; }
    }

    /// <summary>
    /// Set once in Main and read by Executar and VerificarCMD; while false, the access-routine task
    /// is refused and its menu entry is hidden.
    /// </summary>
    static bool existeWebSiteMap = false;
    /// <summary>
    /// Stays 0 when the "Produto" setting is missing, blank or not an integer.
    /// </summary>
    public static int TipoProduto { get; set; }

    /// <summary>
    /// Null until ConfigurarConfig runs, so nothing may log before that call.
    /// </summary>
    public static Logger Logger { get; internal set; }

    static int Main(string[] args)
    {
        // Both callbacks below write to this captured variable; a failed parse, including help or
        // version, leaves it at 0.
        int resultCode = 0;
        Parser.Default.ParseArguments<Opcoes>(args)
       .WithNotParsed(err =>
       {
           if (err.IsVersion() || err.IsHelp())
               return;

           Console.WriteLine("Opções inválidas.");
       }).WithParsed(o =>
        {
            if (!string.IsNullOrEmpty(o.DiretorioExecucao))
            {
                // For example "C:\app\bin\" becomes "C:\app\bin", which lets CriaArquivoPastaBin's
                // EndsWith(@"\bin") test match.
                o.DiretorioExecucao = Path.GetFullPath(o.DiretorioExecucao).TrimEnd('\\');
            }

            if (!Directory.Exists(o.DiretorioExecucao))
            {
                Console.WriteLine("Diretório " + o.DiretorioExecucao + " não existe");
                resultCode = 1;
                return;
            }
            // This must precede every Logger call below, including the one in the catch block,
            // because it assigns Logger.
            ConfigurarConfig(o.DiretorioExecucao);

            try
            {
                var productID = ManagerAppSettings.GetValue("Produto");
                if (!string.IsNullOrWhiteSpace(productID))
                {
                    // A non-numeric value throws here and is only logged, leaving TipoProduto at
                    // 0.
                    TipoProduto = Convert.ToInt32(productID);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Não foi possível identificar o produto na configuração");
            }


            existeWebSiteMap = UtilWebConfig.ExisteWebSiteMap(o.DiretorioExecucao);


            Console.Title = "Utilitário de criação de recursos de banco de dados";
            Logger.Info("Diretório de execução {0}", o.DiretorioExecucao);
            Logger.Info("Versão: {0}", System.Reflection.Assembly.GetExecutingAssembly().GetName().Version);

            if (o.LogLevels != null)
            {
                // NotDefined (-1) fails this test, so that choice leaves the loaded log
                // configuration as it is.
                if ((int)o.LogLevels >= 0)
                {
                    Logger.Info("Reconfigurando nível de logs");
                    foreach (var loggingRule in LogManager.Configuration.LoggingRules)
                    {
                        // Every existing rule logs from the chosen level up to Fatal, and no
                        // longer the levels below it.
                        loggingRule.SetLoggingLevels(ReturnLogLevel((LogLevels)o.LogLevels), LogLevel.Fatal);
                    }

                    // Needed so loggers already created, such as Logger, pick up the changed
                    // rules.
                    LogManager.ReconfigExistingLoggers();
                    Logger.Info("Nível de logs reconfigurados");
                }
            }

            resultCode = Executar(o);
        });

        return resultCode;
    }

    /// <summary>
    /// Only the first set option runs, in the order below. With no option the menu is shown and its
    /// choice is run recursively; choosing exit yields null, which returns 1. An error is printed
    /// and returns -1.
    /// </summary>
    private static int Executar(Opcoes o)
    {
        // Stays 0 only if a branch returns it; each task branch overwrites it with that task's own
        // result.
        var retorno = 0;

        if (o == null)
        {
            return 1;
        }

        var criar = new CriarProc(o.DiretorioExecucao);
        try
        {
            if (o.Criar)
            {
                Logger.Info("Aguarde... Criando recursos");
                // A missing -B gives an empty string rather than null; menu-built Opcoes never
                // carry UDLs, so they always take this path.
                retorno = criar.CriarProcs(true, o.DiretorioExecucao, o.UDLs == null ? string.Empty : string.Join(";", o.UDLs));
                // Runs only after the two creation tasks, not after the access or log-rule tasks.
                CriaArquivoPastaBin(o.DiretorioExecucao);
            }
            else if (o.CriarNaoExistentes)
            {
                Logger.Info("Aguarde... Criando recursos não existentes");
                retorno = criar.CriarProcsNaoExistentesNaBase(o.DiretorioExecucao, o.UDLs == null ? string.Empty : string.Join(";", o.UDLs));
                CriaArquivoPastaBin(o.DiretorioExecucao);
            }
            else if (o.GravarRotinasAcesso)
            {
                if (!existeWebSiteMap)
                {
                    Logger.Warn("Arquivo sitemap não encontrado");
                    // This return happens inside the try, so neither catch is involved and the
                    // caller gets 1.
                    return 1;
                }

                Logger.Info("Aguarde... Cadastrando rotinas no acesso");
                // Runs before the rotina registration; its result is not kept, and retorno comes
                // only from GravarRotinasAcesso.
                criar.CriarXmlRegraDeAcesso(o.DiretorioExecucao);
                retorno = GravarMenuCmd.GravarRotinasAcesso(o.DiretorioExecucao);
            }
            else if (o.GravarParametrosRotina)
            {
                Logger.Info("Aguarde... Cadastrando parametros de rotinas no acesso");
                retorno = GravarMenuCmd.GravarParametrosRotina(o.DiretorioExecucao);
            }
            else if (o.GravarRegrasLogApi)
            {
                Logger.Info("Aguarde... Cadastrando regras log API");
                retorno = GravarMenuCmd.GerarRegraLogApi(o.DiretorioExecucao);
            }
            else if (o.GravarMetodosAcesso)
            {
                throw new NotImplementedException("Opção gravar métodos acesso ainda precisa ser implementada");
            }
            else
            {
                retorno = Executar(VerificarCMD(o));
            }
        }
        catch (JDErro ex)
        {
            // A JDErro shows only its message, while any other exception below prints its full
            // ToString, stack trace included; both yield -1.
            Console.WriteLine("Ocorreu um erro: " + ex.Message);
            retorno = -1;
        }
        catch (Exception ex)
        {
            Console.WriteLine("Ocorreu um erro: " + ex);
            retorno = -1;
        }

        return retorno;
    }

    /// <summary>
    /// Maps the option enum onto NLog levels one to one; NotDefined and any unlisted value share
    /// the default branch and give Info.
    /// </summary>
    private static NLog.LogLevel ReturnLogLevel(LogLevels logLevels)
    {
        switch (logLevels)
        {
            default:
            case LogLevels.NotDefined:
                return LogLevel.Info;
            case LogLevels.Trace:
                return LogLevel.Trace;
            case LogLevels.Debug:
                return LogLevel.Debug;
            case LogLevels.Info:
                return LogLevel.Info;
            case LogLevels.Warn:
                return LogLevel.Warn;
            case LogLevels.Error:
                return LogLevel.Error;
            case LogLevels.Fatal:
                return LogLevel.Fatal;
        }
    }

    /// <summary>
    /// Looks for the NLog file first as NLog.SQL.config in the current directory, then next to the
    /// executable, and finally falls back to NLog.config in the base directory. The base directory
    /// also locates the SQL config.
    /// </summary>
    private static void ConfigurarConfig(string pDiretorioBase = "")
    {
        if (string.IsNullOrWhiteSpace(pDiretorioBase))
        {
            pDiretorioBase = Directory.GetCurrentDirectory();
        }

        var arquivoConfigNlog = Path.Combine(Directory.GetCurrentDirectory(), "NLog.SQL.config");

        if (!File.Exists(arquivoConfigNlog))
        {
            arquivoConfigNlog = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "NLog.SQL.config");
        }

        if (!File.Exists(arquivoConfigNlog))
        {
            // This last candidate is loaded without checking that it exists.
            arquivoConfigNlog = Path.Combine(pDiretorioBase, "NLog.config");
        }

        LogManager.Setup().LoadConfigurationFromFile(arquivoConfigNlog, true);
        Logger = LogManager.GetCurrentClassLogger();
        // Hands the same logger to the data layer so both write through one configuration.
        FactoryDados.SetLogger(Logger);
        Logger.Debug("Config NLog {0}", arquivoConfigNlog);

        var arquivoConfigSql = TELVOVIO.Dados.CriarProc.ObterArquivoConfigSqlUtil(pDiretorioBase);

        Logger.Debug("Config SQL {0}", arquivoConfigSql);

        if (File.Exists(arquivoConfigSql))
        {
            Logger.Debug("Arquivo de configuração encontrado: {0}", arquivoConfigSql);
            // The path is recorded in AppDomain data and in Ambiente only when the file exists;
            // otherwise none of these three are set.
            AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", arquivoConfigSql);
            AppDomain.CurrentDomain.SetData("JDSQL_BASE_PATH", pDiretorioBase);

            TELVOVIO.Dados.Ambiente.SetaArquivoConfig(arquivoConfigSql);
        }
    }

    /// <summary>
    /// Arquivo criado para sinalizar a DLL que a versão atualizada está em uso para que nao seja locada a alteração pelo motivo do visual studio estar em debug com a versão compilada ainda em execução
    /// O MSDeploy não enxerga esse arquivo pois ele é excluido no mesmo instante que é criado.
    /// </summary>
    /// <param name="pDiretorioBase"></param>
    private static void CriaArquivoPastaBin(string pDiretorioBase = "")
    {
        // Acts only on directories ending in "\bin" in any letter case, such as "C:\site\BIN";
        // anywhere else this method does nothing.
        if (string.IsNullOrWhiteSpace(pDiretorioBase))
        {
            pDiretorioBase = Directory.GetCurrentDirectory();
        }

        if (pDiretorioBase.EndsWith(@"\bin", StringComparison.InvariantCultureIgnoreCase))
        {
            string nomeArquivoNaopertenceAoMSDeploy;

            do
            {
                // Next returns 0 to int.MaxValue-1, padded to int.MaxValue's 10 digits, so 12345
                // gives "TMP0000012345.txt"; the loop retries while that name already exists.
                nomeArquivoNaopertenceAoMSDeploy = Path.Combine(pDiretorioBase, $"TMP{new Random().Next(0, int.MaxValue).ToString().PadLeft(int.MaxValue.ToString().Length, '0')}.txt");
            }
            while (File.Exists(nomeArquivoNaopertenceAoMSDeploy));

            var arq = new FileStream(nomeArquivoNaopertenceAoMSDeploy, FileMode.Create);
            // The stream is closed first so the delete is not blocked by this process's own open
            // handle.
            arq.Close();
            File.Delete(nomeArquivoNaopertenceAoMSDeploy);
        }
    }

    private static bool YesDJSoulCan()
    {

        Console.WriteLine("🙄: ");
        var senha = ReadLineMasked();

        return new CripMD5JD().Criptografar(senha) == "SENHA_HASH_PLACEHOLDER";
    }
    /// <summary>
    /// Redraws the menu until an accepted key is pressed. N is accepted though not listed, and A is
    /// accepted only when the sitemap exists. S and every unhandled accepted key fall through to
    /// null.
    /// </summary>
    private static Opcoes VerificarCMD(Opcoes o)
    {

        ConsoleKeyInfo key;

        do
        {
            Console.WriteLine("---------------------------------");
            Console.WriteLine("Utilitário de Criação de Procedures");
            Console.WriteLine("---------------------------------");

            Console.WriteLine("[C] Criar Procedures");

            if (existeWebSiteMap)
            {
                Console.WriteLine("[A] Cadastrar Rotinas no Acesso");
            }
            Console.WriteLine("[R] Criar Parâmetros Rotina");
            Console.WriteLine("[S] Sair");
            Console.Write("Escolha uma das opções acima: ");

            // ReadKey echoes the key, and the following WriteLine moves the next output to a fresh
            // line.
            key = Console.ReadKey();
            Console.WriteLine();

        } while (key.Key != ConsoleKey.C && key.Key != ConsoleKey.N && (!existeWebSiteMap || key.Key != ConsoleKey.A) && key.Key != ConsoleKey.S && key.Key != ConsoleKey.R);

        if (key.Key == ConsoleKey.C)
        {
            // Each returned Opcoes carries only the directory, so UDLs and LogLevels are left
            // unset.
            return new Opcoes { Criar = true, DiretorioExecucao = o.DiretorioExecucao };
        }

        if (key.Key == ConsoleKey.A)
        {
            return new Opcoes { GravarRotinasAcesso = true, DiretorioExecucao = o.DiretorioExecucao };
        }

        if (key.Key == ConsoleKey.N)
        {
            return new Opcoes { CriarNaoExistentes = true, DiretorioExecucao = o.DiretorioExecucao };
        }

        if (key.Key == ConsoleKey.R)
        {
            return new Opcoes { GravarParametrosRotina = true, DiretorioExecucao = o.DiretorioExecucao };
        }

        return null;
    }

    /// <summary>
    /// Lê uma linha do console mostrando uma máscara no lugar do texto digitado.
    /// </summary>
    /// <param name="mask">Caractere de máscara.</param>
    private static string ReadLineMasked(char mask = '*')
    {
        // Printable keys are added and echoed as the mask, Backspace removes the last character,
        // and other control keys, including arrows whose KeyChar is '\0', are ignored.
        var sb = new StringBuilder();
        ConsoleKeyInfo key;
        do
        {
            key = Console.ReadKey(true);
            if (!char.IsControl(key.KeyChar))
            {
                sb.Append(key.KeyChar);
                Console.Write(mask);
            }
            else
            {
                // Backspace on an empty buffer is ignored, so the mask never erases text printed
                // before it.
                if (key.Key == ConsoleKey.Backspace && sb.Length > 0)
                {
                    sb.Remove(sb.Length - 1, 1);
                    // At column 0 the previous mask sits at the last column of the row above.
                    // Writing the blank there wraps the cursor back down one row, so the position
                    // is set again with CursorTop - 1.
                    if (Console.CursorLeft == 0)
                    {
                        Console.SetCursorPosition(Console.BufferWidth - 1, Console.CursorTop - 1);
                        Console.Write(' ');
                        Console.SetCursorPosition(Console.BufferWidth - 1, Console.CursorTop - 1);
                    }
                    else
                        Console.Write("\b \b");
                }
            }
        } while (key.Key != ConsoleKey.Enter);
        // Enter is read without echo, so this ends the masked line on screen; the returned text
        // does not include Enter.
        Console.WriteLine();
        return sb.ToString();
    }
}
