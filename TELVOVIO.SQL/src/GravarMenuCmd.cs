/*
 * Reads a site map XML and an optional functionality-routines XML from a base directory, removes
 * every menu entry whose roles key is not in the allowed list that the matching system DLL
 * reports, turns what remains into Rotinas records with hierarchical level codes, and passes them
 * by reflection to business classes in BKS.Acesso.dll. The system code comes from the first roles
 * attribute in the site map and selects the system DLL. Each load of that DLL goes through
 * LoadAssemblySetCliente, which runs its DefineSiglaCliente before any other class of it is used.
 * Routine parameters and log rules follow the same load-then-reflect path, and a separate scan of
 * every DLL under a directory fills _metodosDisponiveis, the only stored state, for
 * WebServiceControleAcesso. Most integer results use 0 for success and -1 for failure, with null
 * marking an empty functionality step.
 */
using System.Reflection;
using System.Xml;

using TELVOVIO.Dados;
using TELVOVIO.ZALRADORPadrao.DML;
using TELVOVIO.Util;
using TELVOVIO.Modulos.DML;

namespace TELVOVIO.SQL
{
    internal static class GravarMenuCmd
    {
        // Dictionary to store available methods
        /// <summary>
        /// Dicionario de métodos WebService disponiveis.
        /// </summary>
        private static Dictionary<string, string> _metodosDisponiveis;

        /// <summary>
        /// Carrega o assembly com os métodos disponíveis para Web Service de Controle de Acesso no diretório informado.
        /// </summary>
        /// <param name="pDiretorioBase">Diretório base para buscar o assembly.</param>
        private static void CarregarMetodosWsDisponiveis(string pDiretorioBase = "")
        {
            if (string.IsNullOrEmpty(pDiretorioBase))
            {
                pDiretorioBase = Arquivos.GetCorrenteDirectory();
            }

            // Cleared before the search so that a run which finds nothing, or fails, leaves null
            // and WebServiceControleAcesso reports false instead of a result from an earlier call.
            _metodosDisponiveis = null;

            try
            {
                // Subfolders are searched too; the first DLL, in the order GetFiles returns them,
                // that yields a non-null dictionary wins through the break below.
                var arquivos = Directory.GetFiles(pDiretorioBase, "*.dll", SearchOption.AllDirectories);

                foreach (var arquivo in arquivos)
                {
                    Assembly assembly;

                    try
                    {
                        assembly = Assembly.Load(File.ReadAllBytes(arquivo));
                    }
                    catch (BadImageFormatException)
                    {
                        // A native or otherwise unmanaged DLL cannot hold the type, so the search
                        // goes on with the next file.
                        continue;
                    }

                    // GetType with a bare name matches only a type declared outside any namespace,
                    // so a MetodosDisponiveis class inside a namespace is not found by this
                    // lookup.
                    if (assembly != null && assembly.GetType("MetodosDisponiveis") != null)
                    {
                        var type = assembly.GetType("MetodosDisponiveis");

                        var method = type.GetMethod("RetornarMetodosDisponiveis");

                        if (method != null)
                        {
                            // Called with no arguments; for a static method the target passed here
                            // is ignored. A result that is not a Dictionary<string, string> makes
                            // the cast below throw, which reaches the outer catch.
                            var metodos = method.Invoke(type, new object[] { });

                            if (metodos != null)
                            {
                                _metodosDisponiveis = (Dictionary<string, string>)metodos;

                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other exception stops the whole search, leaving the dictionary null.
                Program.Logger.Error(ex, "TELVOVIO.SQL.EXE");
            }
        }

        /// <summary>
        /// Grava as rotinas no banco de dados.
        /// </summary>
        /// <param name="pDiretorioBase">Diretório base para buscar o arquivo .sitemap.</param>
        /// <returns>Quantidade de rotinas incluídas.</returns>
        public static int GravarRotinasAcesso(string pDiretorioBase = "")
        {
            // Runs first because it reads the system code from the site map, and the functionality
            // step needs that code to pick the system DLL. When no site map path is given the code
            // stays empty, no DLL matches, every functionality group is pruned away and that step
            // returns null.
            int gravaRotinasAcesso = GravarRotinasWebSiteMap(pDiretorioBase, out string sistema);

            int? rotinasFuncionalidades = GravarRotinasFuncionalidades(pDiretorioBase, sistema);

            if (rotinasFuncionalidades is null)
            {
                Program.Logger.Info("Não foram encontradas rotinas de funcionalidades.");
            }

            if (rotinasFuncionalidades == -1)
            {
                Program.Logger.Error("Erro ao incluir rotinas de funcionalidades.");
            }

            // Each part gives 0 on success and -1 on failure, and null counts as 0, so the sum is
            // 0 when all went well or there was nothing to do, -1 when one part failed and -2 when
            // both did; for example, site map 0 plus functionalities -1 gives -1.
            return gravaRotinasAcesso + (rotinasFuncionalidades ?? 0);
        }

        /// <summary>
        /// Returns -1 when the site map file does not exist; otherwise the system code found in it
        /// selects the DLL whose GravaLog.ConfigureNLog result is returned.
        /// </summary>
        public static int GerarRegraLogApi(string pDiretorioBase = "")
        {
            string fullFileName = UtilWebConfig.PegarArquivoWebSiteMap(pDiretorioBase);

            if (!File.Exists(fullFileName))
            {
                Program.Logger.Warn("Arquivo .sitemap não existe {File}", fullFileName);
                return -1;
            }

            var xmlDoc = new XmlDocument();
            // Malformed XML makes Load throw, and that exception goes to the caller of this
            // method.
            xmlDoc.Load(fullFileName);

            // FirstChild may be the XML declaration; ProcurarNomeSistema also walks the following
            // siblings, so the search still reaches the root element.
            return CreateRegrasLogApi(ProcurarNomeSistema(xmlDoc.FirstChild), pDiretorioBase);
        }

        /// <summary>
        /// Returns -1 when the site map is missing, when the system lists no parameters, or on any
        /// error; otherwise the result of IncluirParametrosRotinas, which is 0 on success.
        /// </summary>
        public static int GravarParametrosRotina(string pDiretorioBase)
        {
            var fullFileName = UtilWebConfig.PegarArquivoWebSiteMap(pDiretorioBase);

            if (!File.Exists(fullFileName))
            {
                Program.Logger.Warn("Arquivo .sitemap não existe {File}", fullFileName);
                return -1;
            }

            string sistema = string.Empty;

            var xmlDoc = new XmlDocument();
            xmlDoc.Load(fullFileName);

            sistema = ProcurarNomeSistema(xmlDoc.FirstChild);

            if (string.IsNullOrWhiteSpace(fullFileName))
            {
                Program.Logger.Info("Não foi possível encontrar o arquivo .sitemap");
                return -1;
            }

            try
            {
                // The list comes from the system DLL's ParametrosDisponiveis class; every failure
                // there arrives here as an empty list, not an exception, and is reported as -1
                // below.
                List<ParametrosRotina> parametrosRotinas = ProcurarListaParametrosRotina(sistema, pDiretorioBase);
                if (parametrosRotinas.Count <= 0)
                {
                    Program.Logger.Info("Nenhum parametro encontrado para o sistema {0}.", sistema);
                    return -1;
                }

                // These names select BoParametrosRotina.IncluirParametrosRotina in BKS.Acesso.dll
                // and the ConverterTipoProduto method whose result builds that object;
                // IncluirParametrosRotinas resolves them by reflection.
                var methodName = "IncluirParametrosRotina";
                var tiposAcessoClassName = "DML.TiposAcesso";
                var converterMethodName = "ConverterTipoProduto";
                var className = "BLL.BoParametrosRotina";

                int retorno = IncluirParametrosRotinas(pDiretorioBase, parametrosRotinas, className, methodName, tiposAcessoClassName, converterMethodName);

                // Only 0 counts as success; any other value is logged as a warning and returned
                // unchanged.
                if (retorno == 0)
                { Program.Logger.Info("Incluiu os parâmetros de rotina com sucesso."); }
                else
                { Program.Logger.Warn("Não foi possivel incluir os parâmetros de rotina."); }

                return retorno;
            }
            catch (Exception ex)
            {
                Program.Logger.Error(ex, "Erro em GravarParametrosRotinaSistema");
                return -1;
            }
        }

        #region Métodos privados
        /// <summary>
        /// Returns 0 without calling the business layer when no site map path is given; otherwise
        /// the 0 or -1 of IncluirRotinasSitemap. pSistema is set on every path, empty when no file
        /// is read, so the caller can always pass it on.
        /// </summary>
        private static int GravarRotinasWebSiteMap(string pDiretorioBase, out string pSistema)
        {
            var fullFileName = UtilWebConfig.PegarArquivoWebSiteMap(pDiretorioBase);

            pSistema = string.Empty;

            if (string.IsNullOrWhiteSpace(fullFileName))
            {
                return 0;
            }

            var xmlDoc = new XmlDocument();

            xmlDoc.Load(fullFileName);

            pSistema = ProcurarNomeSistema(xmlDoc.FirstChild);

            // Every lookup failure gives an empty dictionary, and an empty dictionary makes the
            // pruning below remove every node of the document.
            Dictionary<string, string> rotinasDisponiveis = ProcurarListaRotinas(pSistema, pDiretorioBase);

            if (xmlDoc.HasChildNodes)
            {
                // Pruning starts at the document's own children, so the root element itself can be
                // removed. The pruned document is then both converted to Rotinas and passed on as
                // the XmlDocument fallback for IncluirRotinasSitemap.
                RemoverRotinasNaoAutorizadas(xmlDoc.ChildNodes, rotinasDisponiveis, false);
            }

            var rotinas = ConverterXMLParaRotinas(xmlDoc, pSistema, false);

            var retorno = IncluirRotinasSitemap(pDiretorioBase, pSistema, rotinas, xmlDoc);

            if (retorno == 0)
            {
                Program.Logger.Info("Incluiu rotinas sitemap no acesso");
            }
            
            return retorno;
        }

        /// <summary>
        /// Returns null when there is no functionality file or nothing remains after pruning, -1
        /// when inclusion throws, otherwise the 0 or -1 of IncluirRotinasFuncionalidades.
        /// </summary>
        private static int? GravarRotinasFuncionalidades(string pDiretorioBase, string pSistema)
        {
            var fullFileName = UtilWebConfig.PegarArquivoRotinasFuncionalidades(pDiretorioBase);

            if (string.IsNullOrWhiteSpace(fullFileName))
            {
                FactoryDados.Logger.Debug("Arquivo RotinasFuncionalidades não existente.");
                return null;
            }

            var xmlDoc = new XmlDocument();
            xmlDoc.Load(fullFileName);

            Dictionary<string, string> rotinasDisponiveis = ProcurarListaRotinasFuncionalidades(pSistema, pDiretorioBase);

            if (xmlDoc.HasChildNodes)
            {
                // Here pruning starts below the root element, so the root always stays and the
                // check below can detect an emptied menu by its missing children. With an empty
                // dictionary every child of the root is removed, so the method returns null.
                RemoverRotinasNaoAutorizadas(xmlDoc.DocumentElement.ChildNodes, rotinasDisponiveis, true);
            }

            // Conversion runs before the emptiness check; its result is used only when the root
            // still has children.
            var rotinas = ConverterXMLParaRotinas(xmlDoc, pSistema, true);

            if (!xmlDoc.DocumentElement.HasChildNodes)
            {
                Program.Logger.Info("Nenhuma rotina encontrada para funcionalidades.");
                return null;
            }

            try
            {
                return IncluirRotinasFuncionalidades(pDiretorioBase, pSistema, rotinas);
            }
            catch (Exception ex)
            {
                Program.Logger.Error(ex, "Erro ao incluir rotinas de funcionalidades.");
                return -1;
            }
        }

        /// <summary>
        /// Loads BKS.Acesso.dll from the base directory, or from the current directory when none is
        /// given, builds BLL.BoRotinas with the converted product type and calls its
        /// IncluirRotinasSiteMap. Returns 0 on success and -1 for a missing class or method, a load
        /// error, or an exception thrown by the called code, which reflection wraps and the last
        /// catch takes.
        /// </summary>
        private static int IncluirRotinasSitemap(string pDiretorioBase, string pSistema, Rotinas pRotinas, XmlDocument xmlDoc)
        {
            string assemblyFullPath = Path.Combine(string.IsNullOrEmpty(pDiretorioBase) ? Directory.GetCurrentDirectory() : pDiretorioBase, $"BKS.Acesso.dll");

            var namespaceClass = "TELVOVIO.ZALRADORAcesso.";
            var className = "BLL.BoRotinas";
            var methodName = "IncluirRotinasSiteMap";
            var tiposAcessoClassName = "DML.TiposAcesso";
            var converterMethodName = "ConverterTipoProduto";


            try
            {
                // Load the assembly
                var assembly = LoadAssemblyResolve(assemblyFullPath);

                // Get the type (class)
                Type boType = assembly.GetType(namespaceClass + className);
                if (boType == null)
                {
                    Program.Logger.Error($"Class {className} not found in the assembly.");
                    return -1;
                }

                // Get the type (class)
                var acessosType = assembly.GetType(namespaceClass + tiposAcessoClassName);
                if (acessosType == null)
                {
                    Program.Logger.Error($"Class {tiposAcessoClassName} not found in the assembly.");
                    return -1;
                }

                // Get the method info
                var converterMethodInfo = acessosType.GetMethod(converterMethodName, new Type[] { typeof(int) });
                if (converterMethodInfo == null)
                {
                    Program.Logger.Error($"Method {converterMethodName} not found in the class {tiposAcessoClassName}.");
                    return -1;
                }

                // ConverterTipoProduto is invoked with no target, so it must be a static method
                // taking one int; its result becomes the single constructor argument of the
                // business object.
                var resultado = converterMethodInfo.Invoke(null, new object[] { Program.TipoProduto });

                object[] parameterObjs = new object[] { resultado };

                // Create the instance
                var objBoInstance = Activator.CreateInstance(boType, parameterObjs);

                if (objBoInstance == null)
                {
                    Program.Logger.Error($"Unable to create an instance of the class {className}.");
                    return -1;
                }

                // Get the method info for the Rotinas signature first
                var methodInfoConfigurar = boType.GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance, null, new Type[] { typeof(string), typeof(Rotinas) }, null);

                // If method with Rotinas parameter not found, try XmlDocument
                if (methodInfoConfigurar != null)
                {
                    methodInfoConfigurar.Invoke(objBoInstance, new object[] { pSistema, pRotinas });
                }
                else
                {
                    var methodInfoConfigurarComXmlDoc = boType.GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance, null, new Type[] { typeof(string), typeof(XmlDocument) }, null);

                    if (methodInfoConfigurarComXmlDoc == null)
                    {
                        Program.Logger.Error($"Neither method signature found for {methodName} in class {className}.");
                        return -1;
                    }

                    // This overload receives the pruned site map document itself, not the
                    // converted list, so the business object reads the remaining nodes on its own.
                    methodInfoConfigurarComXmlDoc.Invoke(objBoInstance, new object[] { pSistema, xmlDoc });
                }


            }
            catch (FileNotFoundException ex)
            {
                Program.Logger.Error(ex, $"DLL not found: " + ex.Message);
                return -1;
            }
            catch (BadImageFormatException ex)
            {
                Program.Logger.Error(ex, $"Invalid DLL: " + ex.Message);
                return -1;
            }
            catch (Exception ex)
            {
                Program.Logger.Error(ex, $"Error: " + ex.Message);
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Same reflection sequence as IncluirRotinasSitemap, with the class and method names
        /// passed in. pDiretorioBase is combined as given, so an empty value makes the DLL path
        /// relative to the current directory.
        /// </summary>
        private static int IncluirParametrosRotinas(string pDiretorioBase, List<ParametrosRotina> pParametrosRotinas, string className, string methodName, string tiposAcessoClassName, string converterMethodName)
        {
            try
            {
                string assemblyFullPath = Path.Combine(pDiretorioBase, $"BKS.Acesso.dll");
                var namespaceClass = "TELVOVIO.ZALRADORAcesso.";

                // Load the assembly
                var assembly = LoadAssemblyResolve(assemblyFullPath);

                // Get the type (class)
                Type type = assembly.GetType(namespaceClass + className);
                if (type == null)
                {
                    Program.Logger.Error("Class " + className + " not found in the assembly.");
                    return -1;
                }


                // Get the type (class)
                var acessosType = assembly.GetType(namespaceClass + tiposAcessoClassName);
                if (acessosType == null)
                {
                    Program.Logger.Error("Class " + tiposAcessoClassName + " not found in the assembly.");
                    return -1;
                }

                // Get the method info
                var converterMethodInfo = acessosType.GetMethod(converterMethodName, new Type[] { typeof(int) });
                if (converterMethodInfo == null)
                {
                    Program.Logger.Error($"Method {converterMethodName} not found in the class {tiposAcessoClassName}.");
                    return -1;
                }

                var resultado = converterMethodInfo.Invoke(null, new object[] { Program.TipoProduto });

                object[] parameterObjs = new object[] { resultado };

                // Create the instance
                var instance = Activator.CreateInstance(type, parameterObjs);

                if (instance == null)
                {
                    Program.Logger.Error("Unable to create an instance of the class " + className + ".");
                    return -1;
                }

                // Get the method info
                var methodInfo = type.GetMethod(methodName);
                if (methodInfo == null)
                {
                    Program.Logger.Error($"Method {methodName} not found in the class {className}.");
                    return -1;
                }

                // Invoke the method
                object[] param = new object[] { pParametrosRotinas };

                methodInfo.Invoke(instance, param);
            }
            catch (FileNotFoundException ex)
            {
                Program.Logger.Error(ex, $"DLL not found: " + ex.Message);
                return -1;
            }
            catch (BadImageFormatException ex)
            {
                Program.Logger.Error(ex, $"Invalid DLL: " + ex.Message);
                return -1;
            }
            catch (Exception ex)
            {
                Program.Logger.Error(ex, $"Error: " + ex.Message);
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Follows the IncluirRotinasSitemap sequence but calls IncluirRotinasFuncionalidades with
        /// the system code and the converted list, with no XmlDocument alternative; success is
        /// logged and returns 0.
        /// </summary>
        private static int IncluirRotinasFuncionalidades(string pDiretorioBase, string pSistema, Rotinas pRotinas)
        {
            string assemblyFullPath = Path.Combine(string.IsNullOrEmpty(pDiretorioBase) ? Directory.GetCurrentDirectory() : pDiretorioBase, $"BKS.Acesso.dll");

            var namespaceClass = "TELVOVIO.ZALRADORAcesso.";
            var className = "BLL.BoRotinas";
            var methodName = "IncluirRotinasFuncionalidades";
            var tiposAcessoClassName = "DML.TiposAcesso";
            var converterMethodName = "ConverterTipoProduto";

            try
            {
                // Load the assembly
                var assembly = LoadAssemblyResolve(assemblyFullPath);

                // Get the type (class)
                Type boType = assembly.GetType(namespaceClass + className);
                if (boType == null)
                {
                    Program.Logger.Error("Class " + className + " not found in the assembly.");
                    return -1;
                }


                // Get the type (class)
                var acessosType = assembly.GetType(namespaceClass + tiposAcessoClassName);
                if (acessosType == null)
                {
                    Program.Logger.Error("Class " + tiposAcessoClassName + " not found in the assembly.");
                    return -1;
                }

                // Get the method info
                var converterMethodInfo = acessosType.GetMethod(converterMethodName, new Type[] { typeof(int) });
                if (converterMethodInfo == null)
                {
                    Program.Logger.Error($"Method {converterMethodName} not found in the class {tiposAcessoClassName}.");
                    return -1;
                }

                var resultado = converterMethodInfo.Invoke(null, new object[] { Program.TipoProduto });

                object[] parameterObjs = new object[] { resultado };

                // Create the instance
                var objBoInstance = Activator.CreateInstance(boType, parameterObjs);

                if (objBoInstance == null)
                {
                    Program.Logger.Error("Unable to create an instance of the class " + className + ".");
                    return -1;
                }

                // Get the method info
                var methodInfoConfigurar = boType.GetMethod(methodName);

                // Get the method info
                if (methodInfoConfigurar == null)
                {
                    Program.Logger.Error($"Method {methodName} not found in the class {className}.");
                    return -1;
                }

                // Invoke the method
                object[] param = new object[] { pSistema, pRotinas };

                methodInfoConfigurar.Invoke(objBoInstance, param);
            }
            catch (FileNotFoundException ex)
            {
                Program.Logger.Error(ex, $"DLL not found: " + ex.Message);
                return -1;
            }
            catch (BadImageFormatException ex)
            {
                Program.Logger.Error(ex, $"Invalid DLL: " + ex.Message);
                return -1;
            }
            catch (Exception ex)
            {
                Program.Logger.Error(ex, $"Error: " + ex.Message);
                return -1;
            }

            Program.Logger.Info("Rotinas incluídas com sucesso.");

            return 0;
        }

        /// <summary>
        /// Walks the tree in document order, the node, then its whole subtree, then its next
        /// sibling, and returns the text before the first underscore of the first roles attribute
        /// with a non-empty prefix. For roles "SIS_Cadastro" it returns "SIS"; "SIS" with no
        /// underscore also gives "SIS"; "_Cadastro" has an empty prefix, so the walk goes on.
        /// Returns an empty string when no node qualifies.
        /// </summary>
        private static string ProcurarNomeSistema(XmlNode pXmlNo)
        {
            while (pXmlNo != null)
            {
                var siglaSistema = string.Empty;
                XmlAttribute attrRolers = null;

                if (pXmlNo.Attributes != null)
                {
                    attrRolers = pXmlNo.Attributes["roles"];
                }

                if (attrRolers != null)
                {
                    string[] stringSeparators = new string[] { "_" };
                    var splitSiglaSistemaNome = attrRolers.Value.Split(stringSeparators, StringSplitOptions.None);
                    if (splitSiglaSistemaNome.Length > 0 && !string.IsNullOrEmpty(splitSiglaSistemaNome[0]))
                    {
                        return splitSiglaSistemaNome[0];
                    }
                }

                if (pXmlNo.FirstChild != null)
                {
                    siglaSistema = ProcurarNomeSistema(pXmlNo.FirstChild);
                }

                if (!string.IsNullOrEmpty(siglaSistema))
                {
                    return siglaSistema;
                }

                pXmlNo = pXmlNo.NextSibling;
            }

            return string.Empty;
        }

        private static List<ParametrosRotina> ProcurarListaParametrosRotina(string pSistema = "", string pDiretorioBase = "")
        {
            try
            {
                // Runs before the system DLL is loaded; an exception from it lands in the catch
                // below and yields an empty list.
                TELVOVIO.Dados.CriarProc.AlimentarTodosOsScripts(pDiretorioBase);

                //Carrega a BLL.
                var assembly = LoadAssemblySetCliente(pSistema, pDiretorioBase);

                if (assembly == null)
                {
                    Program.Logger.Info("Assembly do sistema {Sistema} nao encontrado no diretorio {Diretorio}", pSistema, pDiretorioBase);
                    return [];
                }

                // Tries a type outside any namespace first, then one in the namespace named after
                // the assembly, such as "WebAppCartao.ParametrosDisponiveis" for an assembly named
                // WebAppCartao.
                var parametrosDisponiveisType = assembly.GetType("ParametrosDisponiveis") ?? assembly.GetType(assembly.GetName().Name + ".ParametrosDisponiveis");

                if (parametrosDisponiveisType == null)
                {
                    Program.Logger.Info("Classe ParametrosDisponiveis não encontrada no assembly {AssemblyName}", assembly.GetName().Name);
                    return [];
                }

                var mtProcurarListaParametrosRotinas = parametrosDisponiveisType.GetMethod("RetornaParametrosRotinasDisponiveis", BindingFlags.Public | BindingFlags.Static);
                if (mtProcurarListaParametrosRotinas == null) { return []; }

                // Static method called with no arguments; a result that is not a
                // List<ParametrosRotina> makes the cast below throw, and the catch returns an
                // empty list.
                var retParametrosDisponiveis = mtProcurarListaParametrosRotinas.Invoke(parametrosDisponiveisType, []);

                if (retParametrosDisponiveis == null)
                {
                    return [];
                }

                return (List<ParametrosRotina>)retParametrosDisponiveis;
            }
            catch (Exception ex)
            {
                Program.Logger.Error(ex, "Ocorreu um erro durante a busca por parametros de rotinas");

                return [];
            }
        }

        /// <summary>
        /// Returns the allowed routine keys from RotinasDisponiveis.RetornarRotinasDisponiveis in
        /// the system DLL. Only the keys are read later, by RemoverRotinasNaoAutorizadas, and each
        /// failure here gives an empty dictionary, which that method treats as nothing allowed.
        /// </summary>
        private static Dictionary<string, string> ProcurarListaRotinas(string pSistema, string pDiretorioBase = "")
        {
            try
            {
                //Carrega a BLL.
                var assembly = LoadAssemblySetCliente(pSistema, pDiretorioBase);

                if (assembly == null)
                {
                    Program.Logger.Info("Assembly do sistema {Sistema} nao encontrado no diretorio {Diretorio}", pSistema, pDiretorioBase);
                    return [];
                }

                Type rotinasDisponiveisType = assembly.GetType(assembly.GetName().Name + ".RotinasDisponiveis");

                if (rotinasDisponiveisType == null)
                {
                    Program.Logger.Info("Classe RotinasDisponiveis não encontrada no assembly {AssemblyName}", assembly.GetName().Name);
                    return [];
                }

                var methodInfoRetornarRotinas = rotinasDisponiveisType.GetMethod("RetornarRotinasDisponiveis", BindingFlags.Static | BindingFlags.Public);

                if (methodInfoRetornarRotinas == null)
                {
                    Program.Logger.Info("Método RetornarRotinasDisponiveis não encontrado.");
                    return [];
                }

                var retornaDictionary = methodInfoRetornarRotinas.Invoke(null, null);

                if (retornaDictionary == null)
                {
                    Program.Logger.Info("Nenhuma rotina disponivel");
                    return [];
                }

                // A result that is not a Dictionary<string, string> makes this cast throw; the
                // catch logs it and the method returns an empty dictionary.
                return (Dictionary<string, string>)retornaDictionary;
            }
            catch (Exception ex)
            {
                Program.Logger.Error(ex, "Erro ao tentar encontrar rotinas disponiveis para o sistema {Sistema}", pSistema);
            }

            return [];
        }

        /// <summary>
        /// Returns the int from GravaLog.ConfigureNLog in the system DLL, or -1 when the DLL, class
        /// or method is missing, when the method returns null, or when anything throws; a non-int
        /// result makes the cast throw and also gives -1.
        /// </summary>
        private static int CreateRegrasLogApi(string pSistema, string pDiretorioBase)
        {
            try
            {
                //Carrega a BLL.
                var assembly = LoadAssemblySetCliente(pSistema, pDiretorioBase);

                if (assembly == null)
                {
                    return -1;
                }

                Type type = assembly.GetType(assembly.GetName().Name + ".GravaLog");

                if (type is null)
                {
                    Program.Logger.Warn("Classe GravaLog não encontrada no assembly " + assembly.GetName().Name);
                    return -1;
                }

                MethodInfo methodInfo = type.GetMethod("ConfigureNLog", BindingFlags.Static | BindingFlags.Public);

                if (methodInfo == null)
                {
                    Program.Logger.Warn("Método ConfigureNLog não encontrado.");
                    return -1;
                }

                var retornoMetodo = methodInfo.Invoke(null, null);

                return retornoMetodo is not null ? (int)retornoMetodo : -1;
            }
            catch (Exception ex)
            {
                Program.Logger.Error(ex, "Falha crítica ao carregar regras de log para " + pSistema + ".");
            }

            return -1;
        }

        /// <summary>
        /// An unknown system code maps to an empty DLL name, so Path.Combine yields the directory
        /// itself; File.Exists is false for a directory, and null comes back after a warning.
        /// </summary>
        private static Assembly LoadAssemblyResolveSistema(string pSistema, string pDiretorioBase)
        {
            // Get the DLL name associated with the choice
            string selectedDllName = RetornarDllProcessosPorNomeSistema(pSistema);

            var fullFileName = Path.Combine(pDiretorioBase, selectedDllName);

            if (!File.Exists(fullFileName))
            {
                Program.Logger.Warn($"DLL do sistema {pSistema} não encontrada em: {fullFileName}");
                return null;
            }

            return LoadAssemblyResolve(fullFileName);
        }


        /// <summary>
        /// Returns null when the file does not exist; a file that is not a managed assembly makes
        /// Load throw BadImageFormatException to the caller.
        /// </summary>
        private static Assembly LoadAssemblyResolve(String assemblyFullPath)
        {
            // Check if the file exists
            if (!File.Exists(assemblyFullPath))
            {
                Program.Logger.Warn("DLL do sistema não encontrada em: " + assemblyFullPath);
                return null;
            }

            // Attach an assembly resolver
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                var requestedAssemblyName = new AssemblyName(args.Name).Name + ".dll";
                var dependencyPath = Path.Combine(Path.GetDirectoryName(assemblyFullPath), requestedAssemblyName);

                return File.Exists(dependencyPath) ? Assembly.LoadFrom(dependencyPath) : null;
            };

            // The assembly itself is loaded from the file's bytes; its dependencies are loaded by
            // path through the handler above.
            return Assembly.Load(File.ReadAllBytes(assemblyFullPath));
        }

        /// <summary>
        /// Loads the system DLL and runs its static AmbienteWeb.DefineSiglaCliente before returning
        /// it, so every class the callers invoke afterwards runs after that setup. A missing DLL,
        /// class or method gives null.
        /// </summary>
        private static Assembly LoadAssemblySetCliente(string pSistema, string pDiretorioBase)
        {
            var assembly = LoadAssemblyResolveSistema(pSistema, pDiretorioBase);

            if (assembly is null)
            {
                return null;
            }

            //Carrega o Ambiente Web e Define a sigla do cliente
            Type ambienteWebType = assembly.GetType(assembly.GetName().Name + ".AmbienteWeb");

            if (ambienteWebType is null)
            {
                Program.Logger.Warn("Classe AmbienteWeb não encontrada no assembly " + assembly.GetName().Name);
                return null;
            }

            MethodInfo methodInfoDefineSigla = ambienteWebType.GetMethod("DefineSiglaCliente", BindingFlags.Static | BindingFlags.Public);

            if (methodInfoDefineSigla == null)
            {
                Program.Logger.Warn("Método DefineSiglaCliente não encontrado.");
                return null;
            }

            // Invoked with no target and no arguments, so DefineSiglaCliente must be a
            // parameterless static method. An exception from it goes to the caller, and every
            // caller here makes this call inside a try.
            methodInfoDefineSigla.Invoke(null, null);

            return assembly;
        }

        private static Dictionary<string, string> ProcurarListaRotinasFuncionalidades(string pSistema, string pDiretorioBase = "")
        {
            try
            {
                // An empty base directory is replaced by the current directory before the DLL path
                // is built; ProcurarListaRotinas does not do this.
                if (string.IsNullOrEmpty(pDiretorioBase))
                {
                    pDiretorioBase = Directory.GetCurrentDirectory();
                }

                //Carrega a BLL.
                var assembly = LoadAssemblySetCliente(pSistema, pDiretorioBase);

                if (assembly == null)
                {
                    Program.Logger.Warn("Não foi possível carregar o assembly para o sistema " + pSistema + ".");
                    return [];
                }

                Type rotinasDisponiveisType = assembly.GetType(assembly.GetName().Name + ".RotinasDisponiveis");

                if (rotinasDisponiveisType == null)
                {
                    Program.Logger.Info("Classe RotinasDisponiveis não encontrada no assembly " + assembly.GetName().Name + ".");
                    return [];
                }

                MethodInfo methodInfoRetornarRotinasFuncionalidades = rotinasDisponiveisType.GetMethod("RetornarRotinasFuncionalidades", BindingFlags.Static | BindingFlags.Public);

                if (methodInfoRetornarRotinasFuncionalidades == null)
                {
                    Program.Logger.Info("Produto nao possui rotinas funcionalidades");
                    return [];
                }

                var rotinas = methodInfoRetornarRotinasFuncionalidades.Invoke(null, null);

                if (rotinas == null)
                {
                    Program.Logger.Info("Nenhuma rotina de funcionalidade disponivel");
                    return [];
                }

                return (Dictionary<string, string>)rotinas;
            }
            catch (Exception ex)
            {
                Program.Logger.Error(ex, "Erro ao tentar recuperar as rotinas funcionalidades disponiveis para o cliente no sistema {Sistema}", pSistema);
            }

            return [];
        }

        /// <summary>
        /// Removes, bottom-up, every element that is neither allowed itself nor left with a visible
        /// child. An element is allowed when its roles value splits on '_' into exactly two parts
        /// and the second part is a key of the dictionary: "SIS_Cadastro" is kept if "Cadastro" is
        /// a key, while "SIS_Cad_Novo" has three parts and does not qualify.
        /// </summary>
        private static void RemoverRotinasNaoAutorizadas(XmlNodeList pListaDeNos, Dictionary<string, string> pRotinasDisponiveis, bool isFuncionalidades)
        {
            if (pRotinasDisponiveis == null || pRotinasDisponiveis.Count == 0)
            {
                // With no allowed routines every node in the list is removed, whatever its type,
                // comments and declarations included.
                for (int i = pListaDeNos.Count - 1; i >= 0; i--)
                {
                    XmlNode node = pListaDeNos[i];
                    node.ParentNode.RemoveChild(node);
                }
                return;
            }

            // The loop runs backwards because XmlNodeList is live: removing a node shifts the
            // later ones down, and going from the end keeps the nodes not yet visited at their
            // indexes.
            for (int i = pListaDeNos.Count - 1; i >= 0; i--)
            {
                XmlNode node = pListaDeNos[i];

                // When some routines are allowed, non-element nodes such as text or comments stay
                // in place.
                if (node.NodeType == XmlNodeType.Element)
                {
                    var isRotinaDisponivel = false;

                    if (node.Attributes?["roles"] != null)
                    {
                        string[] rolesSplit = node.Attributes["roles"].Value.Split('_');

                        if (rolesSplit.Length == 2 && pRotinasDisponiveis.ContainsKey(rolesSplit[1]))
                        {
                            isRotinaDisponivel = true;
                        }
                    }

                    // Children are pruned first, so the check below sees only the children that
                    // survived. A menu whose allowed items were all removed is then removed too,
                    // unless it is allowed itself.
                    if (node.HasChildNodes)
                    {
                        RemoverRotinasNaoAutorizadas(node.ChildNodes, pRotinasDisponiveis, isFuncionalidades);
                    }

                    if (!isRotinaDisponivel && !VerificarItensValidos(node.ChildNodes))
                    {
                        node.ParentNode.RemoveChild(node);
                    }
                }
            }
        }


        /// <summary>
        /// Maps a system code to its DLL file name; any other code, an empty one included, gives an
        /// empty string.
        /// </summary>
        private static string RetornarDllProcessosPorNomeSistema(string pSistema)
        {
            switch (pSistema)
            {
                case "BPOCMSS":
                    return "WebAppComissoes.dll";
                case "BPOBACK":
                    return "WebAppBackOffice.dll";
                case "BPOCONSIG":
                    return "WebAppConsig.dll";
                case "BPOCARTAO":
                    return "WebAppCartao.dll";
                case "BPOACESSO":
                    return "WebAppAcesso.dll";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// True when at least one child element has a title other than "-". A child element with no
        /// title attribute counts as visible, since null differs from "-"; text and comment nodes
        /// never count.
        /// </summary>
        private static bool VerificarItensValidos(XmlNodeList pListaDeNos)
        {
            for (int i = 0; i < pListaDeNos.Count; i++)
            {
                XmlNode no = pListaDeNos[i];

                if (no.NodeType == XmlNodeType.Element)
                {
                    if (no.Attributes?["title"]?.Value != "-")
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion Métodos privados

        #region Xml para Rotinas
        /// <summary>
        /// Runs the DLL scan on every call and reports whether this scan found a methods
        /// dictionary.
        /// </summary>
        public static bool WebServiceControleAcesso(string pDiretorioBase = "")
        {
            CarregarMetodosWsDisponiveis(pDiretorioBase);

            return _metodosDisponiveis != null;
        }

        /// <summary>
        /// Gives the text for the system's own menu entry and for functionality groups without a
        /// title; unknown codes give an empty string.
        /// </summary>
        private static string ObterDescricaoMenu(string pNomeSistema)
        {
            switch (pNomeSistema)
            {
                case "BPOCMSS":
                    return "Comissões";
                case "BPOBACK":
                    return "BackOffice";
                case "BPOCONSIG":
                    return "Front Empréstimo";
                case "BPOCARTAO":
                    return "Front Cartao";
                case "BPOVEIC":
                    return "Front Veículos";
                case "BPOACESSO":
                    return "Acesso";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The array positions are fixed: system, routine name, routine description, menu
        /// description, level code. Convert.ToString turns a null entry into an empty string.
        /// </summary>
        private static void IncluiRegistroRotinas(Rotinas pRotinas, object[] pCampos)
        {
            pRotinas.Add(new Rotina()
            {
                NomeSistema = Convert.ToString(pCampos[0]),
                NomeRotina = Convert.ToString(pCampos[1]),
                DescricaoRotina = Convert.ToString(pCampos[2]),
                DescricaoMenu = Convert.ToString(pCampos[3]),
                Nivel = Convert.ToString(pCampos[4]),
            });
        }

        /// <summary>
        /// Turns the pruned XML into a flat list of Rotinas. In functionality mode each top-level
        /// group becomes a record with a letter code and no routine name, followed by its tree
        /// under that code. Otherwise one record for the system, with an empty level code, comes
        /// first. pContador starts at zero here and is shared by the whole conversion, across
        /// groups too.
        /// </summary>
        private static Rotinas ConverterXMLParaRotinas(XmlDocument xmlDoc, string pNomeSistema, bool isFuncionalidades)
        {
            int pContador = 0;
            Rotinas _rotinas = new();

            if (isFuncionalidades)
            {
                int indexGrupo = 0;

                foreach (XmlNode grupoMenu in xmlDoc.DocumentElement.ChildNodes)
                {
                    if (grupoMenu.NodeType == XmlNodeType.Element)
                    {
                        string titulo = grupoMenu.Attributes?["title"]?.InnerText ?? ObterDescricaoMenu(pNomeSistema);
                        // Each top-level group gets the next index, so the groups' codes are "A",
                        // "B", ... and their children's codes do not collide.
                        string codigoPai = GenerateNextCode(string.Empty, indexGrupo++, isFuncionalidades);

                        IncluiRegistroRotinas(_rotinas, new object[] { pNomeSistema, string.Empty, titulo, titulo, codigoPai });

                        MontarRotinasRecursivo(grupoMenu, codigoPai, pNomeSistema, ref _rotinas, ref pContador, isFuncionalidades);
                    }
                }
            }
            else
            {
                string descricao = ObterDescricaoMenu(pNomeSistema);
                IncluiRegistroRotinas(_rotinas, new object[] { pNomeSistema, string.Empty, descricao, descricao, string.Empty });
                // The root element's first child holds the menu tree. When no routine is allowed,
                // pruning removes the root element too, and only the system's entry is left.
                if (xmlDoc.DocumentElement?.FirstChild != null)
                {
                    // Only the first child of the root is walked, so its children receive the top
                    // codes "0", "1", and so on.
                    MontarRotinasRecursivo(xmlDoc.DocumentElement.FirstChild, string.Empty, pNomeSistema, ref _rotinas, ref pContador, isFuncionalidades);
                }
            }

            return _rotinas;
        }

        /// <summary>
        /// Gives each visible child, an element with a title other than "-", the next code under
        /// codigoPai and recurses into it. Children without a title or titled "-" take no code and
        /// are not descended into, so their subtrees are skipped entirely.
        /// </summary>
        private static void MontarRotinasRecursivo(XmlNode no, string codigoPai, string pNomeSistema, ref Rotinas _rotinas, ref int pContador, bool isFuncionalidades)
        {
            int index = 0;
            for (int i = 0; i < no.ChildNodes.Count; i++)
            {
                if (no.ChildNodes[i].NodeType == XmlNodeType.Element && no.ChildNodes[i].Attributes?.GetNamedItem("title") != null && no.ChildNodes[i].Attributes["title"].InnerText != "-")
                {
                    string novoCodigo = GenerateNextCode(codigoPai, index, isFuncionalidades);
                    index++;

                    // A roles value containing '|' is split on '|', otherwise on '_'; only an
                    // exact two-part split yields a record, with the second part as routine name.
                    // "SIS|Cadastro" and "SIS_Cadastro" both give "Cadastro". A three-part value
                    // gives no record, though its code is still used and its children are still
                    // walked.
                    if (no.ChildNodes[i].Attributes["roles"] != null)
                    {
                        string[] rolesSplit;

                        string rolesAtributo = no.ChildNodes[i].Attributes["roles"].InnerText;
                        if (rolesAtributo.Contains("|"))
                        {
                            rolesSplit = rolesAtributo.Split('|');
                        }
                        else
                        {
                            rolesSplit = rolesAtributo.Split('_');
                        }

                        if (rolesSplit.Length == 2)
                        {
                            var descricao = no.ChildNodes[i].Attributes["description"]?.InnerText ?? no.ChildNodes[i].Attributes["title"].InnerText;
                            IncluiRegistroRotinas(_rotinas, new object[] { pNomeSistema, rolesSplit[1], no.ChildNodes[i].Attributes["title"].InnerText, descricao, novoCodigo });
                        }
                    }
                    else
                    {
                        // Menu headers without roles are numbered across the whole conversion
                        // through the shared counter: the third such header anywhere, with
                        // description "Cadastros", gets the menu description "3_Cadastros".
                        pContador += 1;

                        var descricao = no.ChildNodes[i].Attributes["description"]?.InnerText ?? no.ChildNodes[i].Attributes["title"].InnerText;
                        IncluiRegistroRotinas(_rotinas, new object[] { pNomeSistema, string.Empty, no.ChildNodes[i].Attributes["title"].InnerText, $"{pContador}_{descricao}", novoCodigo });
                    }

                    MontarRotinasRecursivo(no.ChildNodes[i], novoCodigo, pNomeSistema, ref _rotinas, ref pContador, isFuncionalidades);
                }
            }
        }

        /// <summary>
        /// In functionality mode the index becomes a letter sequence like spreadsheet columns: 0 is
        /// "A", 25 is "Z", 26 is "AA", 27 is "AB". For 27: 27 % 26 = 1 gives "B" and value becomes
        /// 27 / 26 - 1 = 0; then 0 puts "A" in front and value becomes -1, ending the loop. The
        /// result is appended to the parent code, so index 1 under "A" is "AB".
        /// </summary>
        private static string GenerateNextCode(string codigoPai, int index, bool isFuncionalidades)
        {
            if (isFuncionalidades)
            {
                string alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

                char[] alpha = alphabet.ToCharArray();

                string returnValue = String.Empty;

                var value = index;

                do
                {
                    returnValue = alpha[value % 26] + returnValue;
                    value = (value / 26) - 1;
                }
                while (value >= 0);

                return $"{codigoPai}{returnValue}";
            }

            // Otherwise each level adds one character: 0 to 9 stay digits and 10 maps to 'A'
            // through 10 - 10 + 65 = 65, so 11 is 'B' and 35 is 'Z'; index 11 under parent "2"
            // gives "2B".
            return $"{codigoPai}{(index > 9 ? Char.ConvertFromUtf32(index - 10 + 65) : index.ToString())}";
        }
        #endregion Xml para Rotinas
    }
}
