using System;
using System.IO;
using System.Threading;

namespace TELVOVIO.Util
{
    /// <summary>
    /// Classe responsável por gerar o arquivo de Log da aplicação
    /// </summary>
    public class LogFile : ILog
    {
        private string filename;

        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="pFileName">Path do Arquivo</param>
        public LogFile(string pFileName)
        {
            this.filename = pFileName;
        }

        /// <summary>
        /// Retorna o nome do arquivo de Log completo (data.txt) 
        /// </summary>
        /// <param name="pPath">Caminho do Arquivo</param>
        /// <returns></returns>
        public static string MontarNomeArquivo(string pPath)
        {
            return MontarNomeArquivo(pPath, String.Empty);
        }

        /// <summary>
        /// Retorna o nome do arquivo de Log completo (data_sufixo.txt) 
        /// </summary>
        /// <param name="pPath">Caminho do Arquivo</param>
        /// <param name="pSufixoNomeLog">Sufixo do Nome do Arquivo de Log</param>
        /// <returns></returns>
        public static string MontarNomeArquivo(string pPath, string pSufixoNomeLog)
        {
            return MontarNomeArquivo(pPath, pSufixoNomeLog, LogConst.ExtencaoLog);
        }

        /// <summary>
        /// Retorna o nome do arquivo de Log completo (data_sufixo.extensao) 
        /// </summary>
        /// <param name="pPath">Caminho do Arquivo</param>
        /// <param name="pSufixoNomeLog">Sufixo do Nome do Arquivo de Log</param>
        /// <param name="pExtensao">Extensão do Arquivo</param>
        /// <returns></returns>
        public static string MontarNomeArquivo(string pPath, string pSufixoNomeLog, string pExtensao)
        {
            // The suffix is appended directly after the day with no separator. For example, suffix
            // "_erro" gives yyyy/MM/dd_erro.txt under pPath.
            return Path.Combine(pPath, string.Concat(
                DateTime.Today.ToString("yyyy")
                , Path.DirectorySeparatorChar.ToString()
                , DateTime.Today.ToString("MM")
                , Path.DirectorySeparatorChar.ToString()
                , DateTime.Today.ToString("dd")
                , pSufixoNomeLog
                , pExtensao));
        }

        /// <summary>
        /// Método Estático que retorna nome do arquivo (obtidas na chave "PathLogAux") + data + extensão
        /// </summary>
        /// <returns>Nome do log formado</returns>
        public static String GerarNomeLog()
        {
            return GerarNomeLog(String.Empty);
        }

        /// <summary>
        /// Método Estático que retorna nome do arquivo (obtidas na chave "PathLogAux") + data + Sulfixo do Log
        /// </summary>
        /// <param name="pSufixoNomeLog">Sufixo do Nome do Arquivo de Log</param>
        /// <returns>Nome do log formado</returns>
        public static String GerarNomeLog(String pSufixoNomeLog)
        {
            // Returns an empty string when "PathLogAux" is not set. Otherwise it creates the dated
            // directory so GravarLog can create the file.
            String strPathLog = ManagerAppSettings.GetValue("PathLogAux");
                

            String filename = String.Empty;
            if (!String.IsNullOrEmpty(strPathLog))
            {
                filename = MontarNomeArquivo(strPathLog, pSufixoNomeLog);

                string dir = Path.GetDirectoryName(filename);

                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
            }

            return filename;
        }

        /// <summary>
        /// Escreve no arquivo passado como parâmetro, a mensagem passada
        /// </summary>
        /// <param name="pLog">Texto</param>
        public void GravarLog(string pLog)
        {
            this.GravarLog(pLog, 1);
        }

        /// <summary>
        /// Escreve no arquivo passado como parâmetro, a mensagem passada
        /// </summary>
        /// <param name="pLog">Texto</param>
        /// <param name="pCont">Contagem do número de vezes que foi chamada a função de recursividade</param>
        private void GravarLog(string pLog, int pCont)
        {
            int auxCont = 1;

            if (pCont > 1)
            {
                auxCont = pCont;
            }

            try
            {
                // An empty filename, such as one from GerarNomeLog without configuration, makes
                // writing a silent no-op.
                if (String.IsNullOrEmpty(filename))
                {
                    return;
                }

                // Both branches write the same block and both append (AppendText creates a missing
                // file), so a writer that races between the check and the open truncates nothing.
                if (!File.Exists(filename))
                {
                    using (StreamWriter sw = File.AppendText(filename))
                    {
                        sw.WriteLine(String.Empty.PadLeft(80, '#'));
                        sw.WriteLine("Data/Hora: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.ffff"));
                        sw.WriteLine(pLog);
                        sw.Close();
                    }
                }
                else
                {
                    using (StreamWriter sw = File.AppendText(filename))
                    {
                        sw.WriteLine(String.Empty.PadLeft(80, '#'));
                        sw.WriteLine("Data/Hora: " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.ffff"));
                        sw.WriteLine(pLog);
                        sw.Close();
                    }
                }
            }
            catch
            {
                // Up to 10 attempts in total, 2 ms apart, because the file may be locked by
                // another writer. After that the message is dropped silently.
                int auxVal = auxCont + 1;
                if (auxVal > 10)
                {
                    return;
                }

                Thread.Sleep(2);
                this.GravarLog(pLog, auxVal);
            }
        }
    }
}
