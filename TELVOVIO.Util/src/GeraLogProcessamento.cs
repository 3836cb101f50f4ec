using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Diagnostics;
using System.Web.Hosting;
using System.Windows.Forms;
using System.IO;
using System.Web;

namespace TELVOVIO.Util
{
    /// <summary>
    /// Classe para geração do log de Processamento
    /// </summary>
    public class GeraLogProcessamento : ILog
    {
        /// <summary>
        /// Enum de Arquivos de Log
        /// </summary>
        public enum Legenda
        {
            ENTRADA,
            RETORNO
        }

        /// <summary>
        /// Formato do Arquivo de Log
        /// </summary>
        public enum FormatoLog
        {
            Texto,
            Csv
        }

        /// <summary>
        /// Data da Hora que começou o Log
        /// </summary>
        private DateTime dtHrInicio;

        /// <summary>
        /// Define se Log vai ser gravado
        /// </summary>
        private Boolean gravaLog;

        /// <summary>
        /// StringBuilder com o conteúdo do Log
        /// </summary>
        private StringBuilder sbLog = new StringBuilder();

        /// <summary>
        /// Contador do número de Logs gerados na mesma hora
        /// </summary>
        private Int32 contLog = 1;

        /// <summary>
        /// Variável que define que tamanho as variáveis do tipo string serão gravadas no log
        /// </summary>
        private Int32 tamanhoLog;

        /// <summary>
        /// Contador para controlar que o nivel do valor a ser gerado no log
        /// </summary>
        private Int32 nivel;

        /// <summary>
        /// Array de propriedades do Objeto não serão gravadas no Log.
        /// </summary>
        private string[] propriedadesIgnorar;

        /// <summary>
        /// Objetos que estão sendo percorridos, para não voltar a um deles por uma referência de volta.
        /// </summary>
        private List<Object> objetosEmLog = new List<Object>();
        

        /// <summary>
        /// Construtor
        /// </summary>
        public GeraLogProcessamento()
        {
            // Start time for the routine; GravarLog measures elapsed time from here, so it covers
            // everything since construction.
            this.dtHrInicio = DateTime.Now;
            this.gravaLog = false;

            Object valor;
            Int32 resultado;
            // The numeric key wins: only "1" turns logging on, any other integer turns it off. A
            // missing, empty or non-numeric value falls back to the boolean "GravaLog" key.
            valor = ManagerAppSettings.GetValue("GravaLogProcessamento");

            //verifica se a chave existe
            if (valor != null && !string.IsNullOrEmpty(valor.ToString()) && int.TryParse(valor.ToString(), out resultado))
            {
                this.gravaLog = (resultado == 1);
            }
            else //se a chave não existe verifica se tem a chave antiga
            {
                valor = ManagerAppSettings.GetValue("GravaLog");
                if (valor != null && !string.IsNullOrEmpty(valor.ToString()))
                {
                    // TryParse writes false on failure, so an unparseable "GravaLog" value leaves
                    // logging off.
                    Boolean.TryParse(valor.ToString(), out this.gravaLog);
                }
            }
        }

        /// <summary>
        /// Construtor, setando o tamanho das strings
        /// </summary>
        /// <param name="pTamanhoLog">Tamanho que as variáveis string serão gravadas no log</param>
        public GeraLogProcessamento(Int32 pTamanhoLog) : this()
        {
            // Zero (the default) means strings are never truncated; a positive value cuts longer
            // values to that many characters plus "...".
            this.tamanhoLog = pTamanhoLog;
        }

        /// <summary>
        /// Método privado que verifica se a propriedade está dentro da lista de propriedades que não serão logadas
        /// </summary>
        /// <param name="pPropriedade">Propriedade a ser verificada</param>
        /// <returns>Booleando - true se a propriedade não será logada, false caso contrário</returns>
        private Boolean IgnorarPropriedade(string pPropriedade)
        {
            Boolean ret = false;
            if (this.propriedadesIgnorar != null)
            {
                for (int i = 0; i < propriedadesIgnorar.Length; i++)
                {
                    // Callers' names are upper-cased here and compared against the upper-cased
                    // property name, so matching ignores case in the list but the argument must
                    // already be upper case.
                    if (this.propriedadesIgnorar[i].ToUpper() == pPropriedade)
                    {
                        ret = true;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Método que gera Log de Entrada recebendo o objeto que será logado
        /// </summary>
        /// <param name="pObjeto">Objeto de parâmetro recebido no método</param>
        /// <param name="pPropsIgnorar">Array de propriedades do Objeto não serão gravadas no Log</param>
        /// <param name="pNome">Nome da Variável caso for passado variáveis primitivas</param>
        public void gerarLogEntrada(Object pObjeto, string[] pPropsIgnorar, String pNome = null)
        {
            this.GerarLog(Legenda.ENTRADA, pObjeto, pPropsIgnorar, pNome);
        }

        /// <summary>
        /// Método que gera Log de Entrada recebendo o objeto que será logado
        /// </summary>
        /// <param name="pObjeto">Objeto de parâmetro recebido no método</param>
        /// <param name="pNome">Nome da Variável caso for passado variáveis primitivas</param>
        public void gerarLogEntrada(Object pObjeto, String pNome = null)
        {
            this.gerarLogEntrada(pObjeto, null, pNome);
        }

        /// <summary>
        /// Método que gera Log de Retorno recebendo o objeto que será logado
        /// </summary>
        /// <param name="pObjeto">Objeto de retorno recebido da chamada</param>
        public void gerarLogRetorno(Object pObjeto)
        {
            this.gerarLogRetorno(pObjeto, null);
        }

        /// <summary>
        /// Método que gera Log de Retorno recebendo o objeto que será logado
        /// </summary>
        /// <param name="pObjeto">Objeto de retorno recebido da chamada</param>
        /// <param name="pPropsIgnorar">Array de propriedades do Objeto não serão gravadas no Log</param>
        public void gerarLogRetorno(Object pObjeto, string[] pPropsIgnorar)
        {
            this.GerarLog(Legenda.RETORNO, pObjeto, pPropsIgnorar);
        }

        /// <summary>
        /// Método privado que gera o log que será gravado no arquivo
        /// </summary>
        /// <param name="pLegenda">Enum de Entrada / Retorno</param>
        /// <param name="pObjeto">Objeto - Entrada ou Retorno</param>
        /// <param name="pNome">Nome da Variável caso for passado variáveis primitivas</param>
        private void GerarLog(Legenda pLegenda, Object pObjeto, String pNome = null)
        {
            // This overload ignores pNome and passes null for both the ignore list and the name.
            this.GerarLog(pLegenda, pObjeto, null, null);
        }

        /// <summary>
        /// Método privado que gera o log que será gravado no arquivo, com parâmetro de propriedades que não serão logadas
        /// </summary>
        /// <param name="pLegenda">Enum de Entrada / Retorno</param>
        /// <param name="pObjeto">Objeto - Entrada ou Retorno</param>
        /// <param name="pPropsIgnorar">Array de propriedades do Objeto não serão gravadas no Log</param>
        /// <param name="pNome">Nome da Variável caso for passado variáveis primitivas</param>
        private void GerarLog(Legenda pLegenda, Object pObjeto, String[] pPropsIgnorar, String pNome = null)
        {
            // When logging is off nothing is buffered, so a disabled log costs no reflection walk.
            if (!this.gravaLog)
            {
                return ;
            }

            // Replaces the previous ignore list; each entry or return block uses only its own
            // list, and null clears it.
            this.propriedadesIgnorar = pPropsIgnorar;
            this.objetosEmLog.Clear();
            sbLog.AppendLine("------------------------------------ " + pLegenda.ToString() + " -----------------------------------");
            this.GerarLog(pObjeto, pNome);
            sbLog.AppendLine(String.Empty);
        }

        /// <summary>
        /// Trata o parâmetro que será gravado no log
        /// </summary>
        /// <param name="pObjeto">Objeto - Entrada ou Retorno</param>
        /// <param name="pNome">Nome da Variável caso for passado variáveis primitivas</param>
        private void GerarLog(Object pObjeto, String pNome)
        {
            if (pObjeto == null)
            {
                return;
            }

            //processamento para o caso de ser uma variavel primitiva
            if (!String.IsNullOrEmpty(pNome) && (pObjeto is System.ValueType || pObjeto is string) &&
                (this.tamanhoLog == 0 || pObjeto.ToString().Length <= this.tamanhoLog))
            {
                sbLog.AppendLine(pNome + ": (" + (pObjeto == null ? null : pObjeto.ToString()) + ")");
                return;
            }

            this.GerarLog(pObjeto);
        }

        /// <summary>
        /// Método que gera a linha de log, contendo o tipo e valor do parâmetro
        /// </summary>
        /// <param name="pObjeto">Objeto que conterá o Log. Obs.: Se for uma classe e contém outras propriedades, 
        /// chamará o mesmo método para fazer processamento recursivo de lista ou classes dentro de uma classe</param>
        private void GerarLog(Object pObjeto)
        {
            // A null array element or list item has nothing to log.
            if (pObjeto == null)
            {
                return;
            }

            // Three spaces of indent per nesting level; for example nivel 2 gives 6 spaces.
            string espacamento = String.Empty.PadLeft(this.nivel * 3, ' ');

            // Array elements are logged with no index header, unlike IList items below, and they
            // are not indented one level further.
            if (pObjeto.GetType().IsArray)
            {
                Array temp = (Array)pObjeto;
                if (temp == null || temp.Length <= 0)
                {
                    return;
                }

                for (int i = 0; i < temp.Length; i++)
                {
                    this.GerarLog(temp.GetValue(i));
                }

                return;
            }

            // The interface is matched by its simple name "IList". Arrays are handled above, so
            // this covers collections such as List<T>.
            if (pObjeto.GetType().GetInterface("IList") != null)
            {
                IList temp = (IList)pObjeto;
                for (int i = 0; i < temp.Count; i++)
                {
                    this.sbLog.AppendLine(pObjeto.GetType().ToString() + "[" + i.ToString() + "]");
                    this.GerarLog(temp[i]);
                }

                return;
            }

            // Any type in the System namespace (int, string, DateTime...) is treated as a leaf and
            // printed with ToString.
            if (pObjeto.GetType().Namespace == "System")
            {
                if (this.tamanhoLog == 0 || pObjeto.ToString().Length <= this.tamanhoLog)
                {
                    this.sbLog.AppendLine(espacamento + pObjeto.GetType().ToString() + ": (" + pObjeto.ToString() + ")");
                }
                else
                {
                    this.sbLog.AppendLine(espacamento + pObjeto.GetType().ToString() + ": (" + pObjeto.ToString().Substring(0, this.tamanhoLog) + "...)");
                }
            }
            else
            {
                // An object already being walked further up (a back reference, such as a child
                // pointing to its parent) is not walked again.
                if (this.objetosEmLog.Exists(o => Object.ReferenceEquals(o, pObjeto)))
                {
                    return;
                }
                this.objetosEmLog.Add(pObjeto);

                //percorrendo propriedades do objeto
                foreach (PropertyInfo prop in pObjeto.GetType().GetProperties())
                {
                    string nome = prop.Name.ToString().ToUpper();

                    if (IgnorarPropriedade(nome))
                    {
                        continue;
                    }

                    // Null properties become an empty string, so they print as "NAME: ()" instead
                    // of failing on valor.GetType().
                    Object valor = string.Empty;

                    // The getter runs twice when the value is non-null; a getter with side effects
                    // or a high cost is invoked twice.
                    if (prop.GetValue(pObjeto, null) != null)
                    {
                        valor = prop.GetValue(pObjeto, null);
                    }

                    // byte[] properties are skipped entirely, never printed.
                    if (prop.PropertyType != typeof(Byte[]))
                    {
                        if (prop.PropertyType.IsArray || valor is IList)
                        {
                            this.sbLog.AppendLine(espacamento + nome.ToUpper());
                            // nivel is raised only around the recursive call and lowered
                            // afterwards; an exception thrown inside leaves it raised for later
                            // entries.
                            this.nivel++;
                            this.GerarLog(valor);
                            this.nivel--;
                        }
                        else if (valor.GetType().ToString().ToUpper().Contains("SYSTEM."))
                        {
                            //caso não seja uma Array de outra classe ou qualquer outra classe/variável (int, string, ...)
                            if (this.tamanhoLog == 0 || valor.ToString().Length <= this.tamanhoLog)
                            {
                                this.sbLog.AppendLine(espacamento + nome + ": (" + valor.ToString() + ")");
                            }
                            else
                            {
                                this.sbLog.AppendLine(espacamento + nome + ": (" + valor.ToString().Substring(0, this.tamanhoLog) + "...)");
                            }
                        }
                        else
                        {
                            // Other class-typed properties are walked recursively; a back
                            // reference stops at the check above.
                            this.nivel++;
                            this.GerarLog(valor);
                            this.nivel--;
                        }
                    }
                }

                this.objetosEmLog.RemoveAt(this.objetosEmLog.Count - 1);
            }
        }

        /// <summary>
        /// Método que gera log de mensagem passadas como string
        /// </summary>
        /// <param name="pLogTxt">Menssagem no qual deseja ser gravado no log</param>
        public void gerarLog(params string[] pLogTxt)
        {
            // Appended even when logging is off; the text is written only if GravarLog runs with
            // gravaLog true.
            sbLog.AppendLine(string.Join(String.Empty, pLogTxt));
        }

        /// <summary>
        /// Método que gera log de um erro ou exceção
        /// </summary>
        /// <param name="pExc">Objeto de log da exceção capturada</param>
        public void GerarLogExcecao(LogExcecao pExc)
        {
            // JDErro exceptions skip the tracer log; every other exception goes to
            // LogTracerException regardless of gravaLog.
            if (!(pExc.Exececao is JDErro))
            {
                LogTracerException.GravarLogErro(pExc);
            }

            if (!gravaLog)
            {
                return;
            }

            sbLog.AppendLine("------------------------------------- ERRO -------------------------------------");
            // The exception text comes from the concrete LogExcecao subclass.
            sbLog.AppendLine(pExc.ObterTextoLog());
        }

        /// <summary>
        /// Método para gravar o log passando o caminho físico do arquivo
        /// </summary>
        /// <param name="pCaminho">Caminho do arquivo</param>
        /// <param name="pNomeSistema">Nome do Sistema</param>
        public void GravarLog(String pCaminho, String pNomeSistema)
        {
            this.GravarLog(pCaminho, pNomeSistema, FormatoLog.Texto);
        }

        /// <summary>
        /// Método para gravar o log passando o caminho físico do arquivo
        /// </summary>
        /// <param name="pCaminho">Caminho do arquivo</param>
        /// <param name="pNomeSistema">Nome do Sistema</param>
        /// <param name="pFormato">Formato do Arquivo de Log</param>
        public void GravarLog(String pCaminho, String pNomeSistema, FormatoLog pFormato)
        {
            if (!gravaLog)
            {
                return;
            }

            try
            {
                //calculando tempo de duração da rotina
                DateTime dtHrFim = DateTime.Now;
                TimeSpan tsTempo = dtHrFim.Subtract(dtHrInicio);

                StringBuilder ret = new StringBuilder();

                //armazenando cabeçalho extra
                if (pFormato == FormatoLog.Texto)
                {
                    ret.AppendLine(String.Empty);
                    ret.AppendLine(String.Empty.PadLeft(80, '#'));
                    ret.AppendLine("SERVIDOR........: " + Environment.MachineName);
                    ret.AppendLine("HORA INICIO.....: " + dtHrInicio.ToShortDateString() + " - " + dtHrInicio.ToString("HH:mm:ss.fffff"));
                    ret.AppendLine("HORA FIM........: " + DateTime.Today.ToShortDateString() + " - " + dtHrFim.ToString("HH:mm:ss.fffff"));
                    ret.AppendLine("TEMPO GASTO.....: " + tsTempo);
                    ret.AppendLine("CAMINHO DO LOG..: " + pCaminho);
                }
                else if (pFormato == FormatoLog.Csv)
                {
                    ret.Append(Environment.MachineName);
                    ret.Append(";");
                    ret.Append(dtHrInicio.ToShortDateString());
                    ret.Append(";");
                    ret.Append(dtHrInicio.ToString("HH:mm:ss.fffff"));
                    ret.Append(";");
                    ret.Append(dtHrFim.ToString("HH:mm:ss.fffff"));
                    ret.Append(";");
                    ret.Append(tsTempo);
                    ret.Append(";");
                    ret.Append(tsTempo.TotalMilliseconds);
                    ret.Append(";");
                }

                string friendlyName = string.Empty;
                try
                {
                    //obtendo os nomes dos métodos que chamaram essa classe
                    var st = new StackTrace();

                    // Frame 0 is this method; up to three caller frames after it are named. For
                    // example, with 6 frames it takes frames 1 to 3, and with 2 frames only frame
                    // 1.
                    int tamanhoStack = st.FrameCount >= 4 ? 3 : st.FrameCount - 1;
                    for (int i = 1; i <= tamanhoStack; i++)
                    {
                        // Stops at the first framework frame, leaving a trailing ", " when it
                        // breaks after an entry.
                        if (st.GetFrame(i).GetMethod().Module.Name.ToUpper().Contains("SYSTEM.") ||
                            st.GetFrame(i).GetMethod().Module.Name.ToUpper().Contains("MSCORLIB."))
                        {
                            break;
                        }

                        friendlyName += st.GetFrame(i).GetMethod().Name;

                        if (i != tamanhoStack)
                        {
                            friendlyName += ", ";
                        }
                    }
                }
                catch {}

                if (pFormato == FormatoLog.Texto)
                {
                    ret.AppendLine("IDENTIFICAÇÃO...: " + friendlyName);
                    ret.AppendLine(String.Empty);
                    ret.AppendLine(sbLog.ToString());
                }
                else if (pFormato == FormatoLog.Csv)
                {
                    ret.Append(friendlyName);
                    ret.Append(";");
                    // The CSV row is not escaped: semicolons or newlines inside the buffered log
                    // become extra fields or rows.
                    ret.Append(sbLog.ToString());
                    ret.AppendLine(";");
                }

                // The file goes to <path>/yyyy/MM/[system_]dd_<n>.txt. contLog picks the suffix
                // and starts at 1.
                string filename = this.MontarNomeArquivo(pCaminho, this.contLog, pNomeSistema ?? string.Empty);

                if(pFormato == FormatoLog.Csv)
                    filename = Path.ChangeExtension(filename, "csv");

                var dir = Path.GetDirectoryName(filename);
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                //gravando informação no Log
                using (StreamWriter sw = File.AppendText(filename))
                {
                    sw.Write(ret.ToString());
                    sw.Flush();
                    sw.Close();
                }

            }
            catch
            {
                //atualizando contador do Log
                contLog++;

                if (contLog >= 10)
                {
                    return;
                }

                //fazendo recursividade na função para chamar novamente e gerar a log
                this.GravarLog(pCaminho, pNomeSistema, pFormato);
            }
        }

        /// <summary>
        /// Método que grava o Log do Processamento recebendo o caminho do arquivo nas configurações do WebConfig/App.config
        /// </summary>
        /// <param name="pNomeSistema">Nome do Sistema</param>
        public void GravarLog(string pNomeSistema = null)
        {
            this.GravarLog(FormatoLog.Texto, pNomeSistema);
        }

        /// <summary>
        /// Método que grava o Log do Processamento recebendo o caminho do arquivo nas configurações do WebConfig/App.config
        /// </summary>
        /// <param name="pFormato">Formato do Arquivo de Log</param>
        /// <param name="pNomeSistema">Nome do Sistema</param>
        public void GravarLog(FormatoLog pFormato, string pNomeSistema = null)
        {
            if (!gravaLog)
            {
                return;
            }

            Object valor;
            // Order of choice: configured directory, then the web application's "Log" folder, then
            // a "Log" folder beside the assembly when a WinForms form is open. With none of these,
            // nothing is written.
            valor = ManagerAppSettings.GetValue("DiretorioLogProcessamento");
            if (valor != null && !String.IsNullOrEmpty(valor.ToString()))
            {
                this.GravarLog(valor.ToString(), pNomeSistema, pFormato);
            }
            else if (HttpContext.Current != null || !String.IsNullOrEmpty(HostingEnvironment.ApplicationPhysicalPath))
            {
                this.GravarLog(Path.Combine(HostingEnvironment.ApplicationPhysicalPath, "Log"), pNomeSistema, pFormato);
            }
            else if(Application.OpenForms != null && Application.OpenForms.Count > 0)
            {
                this.GravarLog(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Log"), pNomeSistema, pFormato);
            }
        }
        
        /// <summary>
        /// Método que monta o nome do arquivo
        /// </summary>
        /// <param name="pPath">Caminho do arquivo</param>
        /// <param name="pContador">Contador contando o número de Logs na mesma hora, para não gerar mais de um log na mesma hora</param>
        /// <param name="pNomeSistema">Nome do Sistema</param>
        /// <returns>Nome do Arquivo</returns>
        private string MontarNomeArquivo(string pPath, Int32 pContador, string pNomeSistema = "")
        {
            return Path.Combine(pPath, string.Concat(
                DateTime.Today.ToString("yyyy")
                , Path.DirectorySeparatorChar.ToString()
                , DateTime.Today.ToString("MM")
                , Path.DirectorySeparatorChar.ToString()
                , pNomeSistema
                , (!string.IsNullOrEmpty(pNomeSistema) ? "_" : string.Empty)
                , DateTime.Today.ToString("dd")
                , "_"
                , pContador.ToString()
                , ".txt"));
        }
    }
}
