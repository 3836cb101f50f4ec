/*
 * Appends formatted error reports to one text file per day under a log directory. Each public
 * GravarLogErro overload passes a retry counter of 1 to a private twin, which formats an entry and
 * passes it to GravarArquivoLog. GravarArquivoLog builds the dated path with MontarNomeArquivo and
 * appends to that file. Writing is skipped when the "LogEnabled" setting is "0". The directory is
 * the "DiretorioLog" setting, unless a path is given directly or through
 * ParametrosLogTracerException.Caminho. Any exception inside an attempt is caught, and the attempt
 * is repeated after a 2 ms sleep, up to ten attempts in all.
 */
using System;
using System.Text;
using System.IO;
using System.Web;
using System.Net.Mail;
using System.Reflection;
using System.Threading;


namespace TELVOVIO.Util
{
    public class LogTracerException
    {
        /// <summary>
        /// Builds the path as pPath, then a four-digit year folder, a two-digit month folder and a
        /// two-digit day .txt file, all from the local DateTime.Today. So a whole day's entries
        /// share one file, and a new file starts after midnight. With an empty pPath, Path.Combine
        /// yields a relative path, which resolves against the process's current directory.
        /// </summary>
        public static string MontarNomeArquivo(string pPath)
        {
            return Path.Combine(pPath, DateTime.Today.ToString("yyyy") + Path.DirectorySeparatorChar + DateTime.Today.ToString("MM") + Path.DirectorySeparatorChar + DateTime.Today.ToString("dd") + ".txt");
        }

        /// <summary>
        /// A pCont below 2 counts as attempt 1. Each failure raises the counter and recurses after
        /// a 2 ms pause. When the attempt with counter 10 fails, the counter becomes 11 and the
        /// method returns. That caps the work at ten attempts, with a recursion depth of at most
        /// ten, and the last error is discarded.
        /// </summary>
        private static void GravarLogErro(string pMsgErro, int pCont)
        {
            int wCont = 1;
            if (pCont > 1)
            {
                wCont = pCont;
            }

            try
            {
                // Logging is off only when the setting equals exactly "0"; a missing setting or
                // any other value leaves it on.
                if (ManagerAppSettings.GetValue("LogEnabled") != "0")
                {

                    StringBuilder Conteudo = new StringBuilder();

                    // The date uses a fixed dd/MM/yyyy pattern, while ToLongTimeString follows the
                    // current culture.
                    Conteudo.AppendLine("Data e Hora.....: " + DateTime.Now.ToString("dd/MM/yyyy") + " - " + DateTime.Now.ToLongTimeString());
                    Conteudo.AppendLine(pMsgErro);

                    GravarArquivoLog(Conteudo.ToString());
                }
            }
            catch
            {
                wCont = wCont + 1;
                if (wCont > 10)
                {
                    return;
                }
                Thread.Sleep(2);
                GravarLogErro(pMsgErro, wCont);
            }
        }
        /// <summary>
        /// Public entry point that starts the retry counter at 1.
        /// </summary>
        public static void GravarLogErro(string pMsgErro)
        {
            GravarLogErro(pMsgErro, 1);
        }

        private static void GravarLogErro(LogExcecao exc, int pCont)
        {
            int wCont = 1;
            if (pCont > 1)
            {
                wCont = pCont;
            }

            try
            {
                if (ManagerAppSettings.GetValue("LogEnabled") != "0")
                {
                    StringBuilder Conteudo = new StringBuilder();

                    Conteudo.AppendLine("Data e Hora.....: " + DateTime.Now.ToString("dd/MM/yyyy") + " - " + DateTime.Now.ToLongTimeString());
                    // Shows the directory read from the settings. The parameterless
                    // GravarArquivoLog overload reads the same setting again to choose the file.
                    Conteudo.AppendLine("Caminho do Log..: " + GetPathLog());
                    // The body text comes from LogExcecao.ObterTextoLog. A null exc throws here,
                    // inside the try, so the call is retried and then dropped.
                    Conteudo.AppendLine(exc.ObterTextoLog());
                    // A line of 255 dashes separates entries within the same day file.
                    Conteudo.AppendLine(string.Empty.PadLeft(255, '-'));
                    Conteudo.AppendLine();

                    GravarArquivoLog(Conteudo.ToString());
                }
            }
            catch
            {
                wCont = wCont + 1;
                if (wCont > 10)
                {
                    return;
                }
                Thread.Sleep(2);
                GravarLogErro(exc, wCont);
            }
        }
        public static void GravarLogErro(LogExcecao exc)
        {
            GravarLogErro(exc, 1);
        }

        /// <summary>
        /// Targets the configured directory. GetPathLog runs here, before the retry loop and
        /// outside its try.
        /// </summary>
        public static void GravarLogErro(Exception exc, string pNomeSiste, string pUrl)
        {
            GravarLogErro(exc, pNomeSiste, pUrl, GetPathLog());
        }

        /// <summary>
        /// Returns the "DiretorioLog" setting. When the setting is null or empty it returns an
        /// empty string, which MontarNomeArquivo then turns into a path relative to the current
        /// directory.
        /// </summary>
        public static string GetPathLog()
        {
            string wPath = string.Empty;

            object wObj = ManagerAppSettings.GetValue("DiretorioLog");
            if (wObj != null)
            {
                if (!String.IsNullOrEmpty(wObj.ToString()))
                {
                    wPath = wObj.ToString();
                }
            }

            return wPath;
        }

        /// <summary>
        /// Writes a long-format exception report to the caller-given directory. It follows the same
        /// ten-attempt, 2 ms retry rule as the other private overloads.
        /// </summary>
        private static void GravarLogErro(Exception exc, string pNomeSiste, string pUrl, string pPath, int pCont)
        {
            int wCont = 1;

            if (pCont > 1)
            {
                wCont = pCont;
            }

            try
            {
                bool pGravarArquivoLocal;
                // Both flags come from the same "LogEnabled" test. The text is built only when one
                // of them is true.
                if (ManagerAppSettings.GetValue("LogEnabled") == "0")
                {
                    pGravarArquivoLocal = false;
                }
                else
                {
                    pGravarArquivoLocal = true;
                }

                bool pEnviarEmailErro;
                if (ManagerAppSettings.GetValue("LogEnabled") == "0")
                {
                    pEnviarEmailErro = false;
                }
                else
                {
                    pEnviarEmailErro = true;
                }

                string conteudo = string.Empty;

                if (pGravarArquivoLocal || pEnviarEmailErro)
                {
                    // GetBaseException walks InnerException down to the innermost exception, or
                    // returns exc itself when it has none. In that case the two MSG/EXCEPTION
                    // pairs below print the same exception.
                    Exception erroBase = exc.GetBaseException();

                    // Assembly.GetExecutingAssembly is the assembly that contains this class, so
                    // VERSÃO reports this library's version, not the caller's. An exception's
                    // ToString includes its type, message, inner exceptions and stack trace.
                    conteudo = Environment.NewLine +
                            "SISTEMA: " + pNomeSiste + Environment.NewLine +
                            "VERSÃO: " + Arquivos.ObterChangeSetVersaoProduto(Assembly.GetExecutingAssembly()).ToString() + Environment.NewLine +
                            "DATE: " + DateTime.Now.ToString("dd/MM/yyyy") + Environment.NewLine +
                            "TIME: " + DateTime.Now.ToLongTimeString() + Environment.NewLine +
                            "SERVER: " + Environment.MachineName + Environment.NewLine +
                            "URL: " + pUrl + Environment.NewLine +
                            Environment.NewLine +
                            "MSG: " + erroBase.Message + Environment.NewLine +
                            "EXCEPTION: " + erroBase + Environment.NewLine +
                            Environment.NewLine +
                            Environment.NewLine +
                            "MSG: " + exc.Message + Environment.NewLine +
                            "EXCEPTION: " + exc + Environment.NewLine +
                            string.Empty.PadLeft(255, '-') + Environment.NewLine;
                }

                if (pGravarArquivoLocal)
                {
                    // Entries go to MontarNomeArquivo(pPath), not to the configured directory.
                    GravarArquivoLog(conteudo, pPath);
                }

                // The step after the file write runs under the same flag. A failure anywhere in
                // this try reruns the whole attempt, so the text can be appended again on a retry.
                if (!pEnviarEmailErro) return;
                EnviarEmailLog(exc);
            }
            catch
            {
                wCont = wCont + 1;
                if (wCont > 10)
                {
                    return;
                }

                Thread.Sleep(2);
                GravarLogErro(exc, pNomeSiste, pUrl, pPath, wCont);
            }
        }
        /// <summary>
        /// Public entry point with a directory chosen by the caller; the retry counter starts at 1.
        /// </summary>
        public static void GravarLogErro(Exception exc, string pNomeSiste, string pUrl, string pPath)
        {
            GravarLogErro(exc, pNomeSiste, pUrl, pPath, 1);
        }

        /// <summary>
        /// This variant adds a labelled dump section after the base exception and a separator:
        /// pDump goes into the heading and pMsg is the body. Unlike the four-argument form, the
        /// outer exception's own message and text are not written here.
        /// </summary>
        private static void GravarLogErro(Exception exc, string pNomeSiste, string pUrl, string pPath, string pMsg, string pDump, int pCont)
        {
            int wCont = 1;
            if (pCont > 1)
            {
                wCont = pCont;
            }

            try
            {
                bool pGravarArquivoLocal;
                if (ManagerAppSettings.GetValue("LogEnabled") == "0")
                {
                    pGravarArquivoLocal = false;
                }
                else
                {
                    pGravarArquivoLocal = true;
                }

                bool pEnviarEmailErro;
                if (ManagerAppSettings.GetValue("LogEnabled") == "0")
                {
                    pEnviarEmailErro = false;
                }
                else
                {
                    pEnviarEmailErro = true;
                }

                string conteudo = string.Empty;
                if (pGravarArquivoLocal || pEnviarEmailErro)
                {
                    Exception erroBase = exc.GetBaseException();

                    conteudo = Environment.NewLine +
                            "SISTEMA: " + pNomeSiste + Environment.NewLine +
                            "VERSÃO: " + Arquivos.ObterChangeSetVersaoProduto(Assembly.GetExecutingAssembly()).ToString() + Environment.NewLine +
                            "DATE: " + DateTime.Now.ToString("dd/MM/yyyy") + Environment.NewLine +
                            "TIME: " + DateTime.Now.ToLongTimeString() + Environment.NewLine +
                            "SERVER: " + Environment.MachineName + Environment.NewLine +
                            "URL: " + pUrl + Environment.NewLine +
                            Environment.NewLine +
                            "MSG: " + erroBase.Message + Environment.NewLine +
                            "EXCEPTION: " + erroBase + Environment.NewLine +
                            Environment.NewLine +
                            string.Empty.PadLeft(255, '-') + Environment.NewLine +
                            Environment.NewLine +
                            "Dump " + pDump + ": " + Environment.NewLine +
                            pMsg + Environment.NewLine +
                            string.Empty.PadLeft(255, '-') + Environment.NewLine;
                }

                if (pGravarArquivoLocal)
                {
                    GravarArquivoLog(conteudo, pPath);
                }

                if (!pEnviarEmailErro) return;
                EnviarEmailLog(exc);
            }
            catch
            {
                wCont = wCont + 1;
                if (wCont > 10)
                {
                    return;
                }

                Thread.Sleep(2);
                GravarLogErro(exc, pNomeSiste, pUrl, pPath, pMsg, pDump, wCont);
            }
        }
        /// <summary>
        /// Public entry point for the dump variant; the retry counter starts at 1.
        /// </summary>
        public static void GravarLogErro(Exception exc, string pNomeSiste, string pUrl, string pPath, string pMsg, string pDump)
        {
            GravarLogErro(exc, pNomeSiste, pUrl, pPath, pMsg, pDump, 1);
        }

        /// <summary>
        /// Writes a report built from ParametrosLogTracerException: exception details, session and
        /// request data, then the outer and base exceptions. The file goes under
        /// pParametros.Caminho. A null pParametros throws inside the try and is retried, then
        /// dropped.
        /// </summary>
        private static void GravarLogErro(Exception exc, ParametrosLogTracerException pParametros, int pCont)
        {
            int wCont = 1;

            if (pCont > 1)
            {
                wCont = pCont;
            }

            try
            {
                bool pGravarArquivoLocal;
                if (ManagerAppSettings.GetValue("LogEnabled") == "0")
                {
                    pGravarArquivoLocal = false;
                }
                else
                {
                    pGravarArquivoLocal = true;
                }

                bool pEnviarEmailErro;
                if (ManagerAppSettings.GetValue("LogEnabled") == "0")
                {
                    pEnviarEmailErro = false;
                }
                else
                {
                    pEnviarEmailErro = true;
                }

                var txtArq = new StringBuilder();

                if (pGravarArquivoLocal || pEnviarEmailErro)
                {
                    Exception base1 = exc.GetBaseException();
                    txtArq.AppendLine(String.Empty);
                    // DateTime.Now is turned to text with the current culture's default format,
                    // unlike the fixed date pattern of the other formats.
                    txtArq.AppendLine("[" + DateTime.Now + "] ");
                    txtArq.AppendLine(String.Empty);
                    txtArq.AppendLine("Detalhes da Exceção");
                    txtArq.AppendLine("Classe da Exceção...: " + exc.GetType());
                    txtArq.AppendLine("Mensagem Original...: " + exc.Message);
                    txtArq.AppendLine("Aplicativo..........: " + pParametros.NomeSistema);
                    txtArq.AppendLine(String.Empty);
                    txtArq.AppendLine("Dados da Sessão");
                    txtArq.AppendLine("Servidor............: " + Environment.MachineName);
                    txtArq.AppendLine("ID da Sessao........: " + pParametros.IdSessao);
                    txtArq.AppendLine("Usuario Logado......: " + pParametros.Usuario);
                    txtArq.AppendLine("Data Login..........: " + pParametros.DataLogin);
                    txtArq.AppendLine("Tempo Logado........: " + pParametros.TempoLogado);
                    txtArq.AppendLine("Ultimo Login........: " + pParametros.DataUltimoLogin);
                    txtArq.AppendLine("Data Ultimo Request.: " + pParametros.DataUltimoReq);
                    txtArq.AppendLine("Tempo Ultimo Request: " + pParametros.TempoUltimoReq);
                    txtArq.AppendLine("Navegador...........: " + pParametros.Navegador);
                    txtArq.AppendLine("IP..................: " + pParametros.Ip);
                    txtArq.AppendLine("Url.................: " + pParametros.Url);
                    txtArq.AppendLine("Rotina..............: " + pParametros.Rotina);
                    txtArq.AppendLine("Objeto..............: " + pParametros.Objeto);
                    txtArq.AppendLine("Versao do Projeto...: " + pParametros.VersaoProjeto);
                    txtArq.AppendLine("Sigla Cliente.......: " + pParametros.SiglaCliente);
                    txtArq.AppendLine("Data Sistema........: " + pParametros.DataSistema);
                    txtArq.AppendLine("Outras Informações..: " + pParametros.OutrasInformacoes);
                    txtArq.AppendLine(String.Empty);
                    txtArq.AppendLine("Detalhamento da Pilha de Chamada");
                    // Both the outer and the innermost exception are written. When exc has no
                    // inner exception, the two blocks match.
                    txtArq.AppendLine("Original:");
                    txtArq.AppendLine("MSG: " + exc.Message);
                    txtArq.AppendLine("Erro: " + exc);
                    txtArq.AppendLine(String.Empty);
                    txtArq.AppendLine("Base:");
                    txtArq.AppendLine("MSG: " + base1.Message);
                    txtArq.AppendLine("Erro: " + base1);
                    txtArq.AppendLine(String.Empty);
                    // Entries in this format end with 255 asterisks instead of the dashes used
                    // elsewhere.
                    txtArq.AppendLine(String.Empty.PadLeft(255, '*'));
                }

                if (pGravarArquivoLocal)
                {
                    GravarArquivoLog(txtArq.ToString(), pParametros.Caminho);
                }

                if (!pEnviarEmailErro) return;
                EnviarEmailLog(exc);
            }
            catch
            {
                wCont = wCont + 1;
                if (wCont > 10)
                {
                    return;
                }

                Thread.Sleep(2);
                GravarLogErro(exc, pParametros, wCont);
            }
        }
        public static void GravarLogErro(Exception exc, ParametrosLogTracerException pParametros)
        {
            GravarLogErro(exc, pParametros, 1);
        }

        /// <summary>
        /// This overload falls back to the configured directory from GetPathLog.
        /// </summary>
        private static void GravarArquivoLog(string pLog)
        {
            GravarArquivoLog(pLog, GetPathLog());
        }
        /// <summary>
        /// The using block disposes the writer even when Write throws. That releases the file
        /// handle before the caller's retry opens it again.
        /// </summary>
        private static void GravarArquivoLog(string pLog, string pPath)
        {
            string wArquivo = MontarNomeArquivo(pPath);
            string wDir = Path.GetDirectoryName(wArquivo);

            // File.AppendText does not create folders. CreateDirectory builds every missing level,
            // so the first entry of a new month or year gets its folders.
            if (!Directory.Exists(wDir))
            {
                Directory.CreateDirectory(wDir);
            }

            // AppendText creates the day file when it is absent and appends to the end when it
            // exists, so earlier entries of the day are kept.
            using (var arquivo = File.AppendText(wArquivo))
            {
                arquivo.Write(pLog);
                arquivo.Close();
            }
        }

        private static void EnviarEmailLog(Exception pException)
        {
            var wEmailDestintario = ManagerAppSettings.GetValue("ErrorEmailTo");
            var wEmailRemetente = ManagerAppSettings.GetValue("ErrorEmailFrom");
            string wAssunto = "Error: " + pException.Message.ToString();
        }
    }
}
