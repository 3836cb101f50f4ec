/*
 * Builds access-control routine records from a web app's .sitemap file and its optional
 * RotinasFuncionalidades XML, and passes them by reflection to BoRotinas in BKS.Acesso.dll. A
 * second path sends the ParametrosDisponiveis list to BoParametrosRotina. Each XML is loaded, and
 * the system name is read from the prefix of the first roles attribute. Nodes whose routine is
 * missing from the available list, fetched by reflection from App_Code.dll or the system's WebApp
 * DLL, are pruned, and the rest become Rotina rows with level codes. The sitemap step runs first
 * because it yields the system name, and WebServiceControleAcesso refills the static
 * metodosDisponiveis on each call.
 */
using System.Reflection;
using TELVOVIO.Dados;
using TELVOVIO.Util;
using TELVOVIO.Modulos.DML;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Linq;
using TELVOVIO.ZALRADORPadrao;
using TELVOVIO.ZALRADORPadrao.DML;


namespace TELVOVIO.SQL
{
    /// <summary>
    /// Classe auxiliar para a inclusão das PERMISSOES de ACESSO, quando existir uma aplicação de CONTROLE de ACESSO (WWIS4.MA.WebSite).
    /// </summary>
    static class GravarMenuCMDAnterior
    {
        /// <summary>
        /// Shared by CarregarMetodosWsDisponiveis, which writes it, and WebServiceControleAcesso,
        /// which reads it. It holds the result of the most recent DLL scan, or null when that scan
        /// found nothing.
        /// </summary>
        private static Dictionary<string, string> metodosDisponiveis;

        /// <summary>
        /// Responsável por carregar os metodos do controle de acesso
        /// </summary>
        private static void CarregarMetodosWsDisponiveis(string pDiretorioBase = "")
        {
            // An empty base directory falls back to Arquivos.GetCorrenteDirectory. The routine
            // lookups below use Directory.GetCurrentDirectory for the same case.
            if (string.IsNullOrEmpty(pDiretorioBase))
                pDiretorioBase = Arquivos.GetCorrenteDirectory();

            // Cleared before the scan, so a scan that finds nothing reports false instead of a
            // result left over from an earlier call.
            metodosDisponiveis = null;

            try
            {
                // Every DLL under the base directory and all its subdirectories is examined, in
                // the order GetFiles returns them. The first DLL whose method gives a non-null
                // result wins, and the scan ends there.
                foreach (var arquivoDLL in Directory.GetFiles(pDiretorioBase, "*.dll", SearchOption.AllDirectories))
                {
                    Assembly assembly;

                    try
                    {
                        // The assembly is loaded from the file's bytes rather than from its path.
                        assembly = Assembly.Load(File.ReadAllBytes(arquivoDLL));
                    }
                    catch (BadImageFormatException)
                    {
                        // A native or otherwise unmanaged DLL cannot hold the type, so the search
                        // goes on with the next file.
                        continue;
                    }

                    // A lookup by the bare name matches only a type declared in the global
                    // namespace. A namespaced MetodosDisponiveis is not found.
                    if (assembly != null && assembly.GetType("MetodosDisponiveis") != null)
                    {
                        Type typeMetodos = assembly.GetType("MetodosDisponiveis");
                        // GetMethod without binding flags finds only a public method by this name.
                        MethodInfo method = typeMetodos.GetMethod("RetornarMetodosDisponiveis");

                        if (method != null)
                        {
                            // The target argument is ignored when the method is static, and no
                            // parameters are passed.
                            dynamic res = method.Invoke(typeMetodos, null);
                            if (res != null)
                            {
                                // The dynamic result is converted to Dictionary<string, string> at
                                // run time. A result of another type throws, which the outer catch
                                // logs, and the scan stops with the field still null.
                                metodosDisponiveis = res;
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other exception from one DLL stops the scan of the DLLs that follow it.
                Program.Logger.Error(ex, "TELVOVIO.SQL.EXE");
            }
        }

        /// <summary>
        /// Grava as rotinas no Banco de Dados a partir dos arquivos .sitemap e RotinasDisponiveis
        /// </summary>
        /// <param name="pDiretorioBase">Diretorio base da app</param>
        /// <returns> 0 = sucesso </returns>
        public static int GravarRotinasAcesso(string pDiretorioBase = "")
        {

            // Gravando os dados do SITEMAP 
            var RetornoGravarRotinasWebSiteMap = GravarRotinasWebSiteMap(pDiretorioBase, out var sistema);

            // Gravando os dados do RotinasFuncionalidades
            var RetornoGravarRotinasFuncionalidades = GravarRotinasFuncionalidades(pDiretorioBase, sistema);
            // Null means there was no RotinasFuncionalidades file or no routine survived pruning.
            // It is only logged and adds nothing to the return value, while -1 marks a failed
            // inclusion.
            if (RetornoGravarRotinasFuncionalidades == null)
                FactoryDados.Logger.Error("Não foram encontradas rotinas de funcionalidades.");
            else if (RetornoGravarRotinasFuncionalidades == -1)
                FactoryDados.Logger.Error("Erro ao incluir rotinas de funcionalidades.");

            // Gravando os dados das Comissões SITEMAP
            if (sistema == "BPOCMSS")
            {
                // Runs only when the sitemap's roles prefix is "BPOCMSS". With no sitemap the
                // system name is empty and this is skipped.
                GravarRotinasComissoes();
            }

            // The sum is 0 only when both steps succeeded or the funcionalidades step returned
            // null. For example, a sitemap failure (-1) plus a funcionalidades failure (-1) gives
            // -2. A missing sitemap counts as 0 here.
            return RetornoGravarRotinasWebSiteMap + (RetornoGravarRotinasFuncionalidades ?? 0);
        }


        private static void GravarRotinasComissoes()
        {
        }

        /// <summary>
        /// Gravar os parametros de rotina a partir dos arquivos ParametrosDisponiveis e .sitemap
        /// </summary>
        /// <param name="pDiretorioBase">Diretorio base da app</param>
        /// <returns> 0 = sucesso </returns>
        public static int GravarParametrosRotina(string pDiretorioBase)
        {
            // Gravando os dados do SITEMAP 
            var webSiteMap = UtilWebConfig.PegarArquivoWebSiteMap(pDiretorioBase);

            // Filled from the sitemap below and used to choose which WebApp DLL supplies the
            // parameter list.
            string sistema = string.Empty;

            // Unlike GravarRotinasWebSiteMap, which returns 0 for a missing sitemap, this path
            // treats it as a failure.
            if (string.IsNullOrWhiteSpace(webSiteMap))
            {

                FactoryDados.Logger.Info("Não foi possível encontrar o arquivo .sitemap");
                return -1;
            }

            XmlDocument xmlDoc = new XmlDocument();

            // Load runs before the try block, so an unreadable sitemap throws straight to the
            // caller instead of returning -1.
            xmlDoc.Load(webSiteMap);

            // FirstChild may be the XML declaration. ProcurarNomeSistema also walks siblings, so
            // it still reaches the root element.
            sistema = ProcurarNomeSistema(xmlDoc.FirstChild);


            try
            {
                // Besides loading the list, this call runs CriarProc.AlimentarTodosOsScripts
                // whenever the system's DLL exists.
                var ListaParametrosRotina = ProcurarListaParametrosRotina(sistema, pDiretorioBase);

                // A null list (no assembly or no method for the system) stops here as an empty one.
                if (ListaParametrosRotina == null || ListaParametrosRotina.Count <= 0)
                {
                    FactoryDados.Logger.Info("Nenhum parametro encontrado para o sistema {0}.", sistema);
                    return -1;
                }

                // IncluirParametrosRotinas resolves these type names under the
                // "TELVOVIO.ZALRADORAcesso." namespace inside BKS.Acesso.dll.
                var methodName = "IncluirParametrosRotina";
                var tiposAcessoClassName = "DML.TiposAcesso";
                var converterMethodName = "ConverterTipoProduto";
                var className = "BLL.BoParametrosRotina";

                // Returns 0 when the reflected call completed and -1 for any lookup failure or
                // exception. That value passes through unchanged as this method's result.
                int retornoIncluirParametrosRotina = IncluirParametrosRotinas(pDiretorioBase, ListaParametrosRotina, className, methodName, tiposAcessoClassName, converterMethodName);


                if (retornoIncluirParametrosRotina == 0)
                {
                    FactoryDados.Logger.Info("Incluiu os parâmetros de rotina com sucesso.");
                }
                else
                {
                    FactoryDados.Logger.Warn("Não foi possivel incluir os parâmetros de rotina.");
                }

                return retornoIncluirParametrosRotina;

            }
            catch (Exception ex)
            {

                // Catches exceptions from the list lookup and the inclusion step.
                // IncluirParametrosRotinas already catches its own, so in practice this mostly
                // covers the earlier steps.
                Program.Logger.Error(ex, "Erro em GravarParametrosRotinaSistema");
                return -1;
            }

        }

        /// <summary>
        /// Returns 0 when no sitemap exists, in which case pSistema stays empty. Otherwise it
        /// returns the IncluirRotinasSitemap result.
        /// </summary>
        private static int GravarRotinasWebSiteMap(string pDiretorioBase, out string pSistema)
        {
            var webSiteMap = UtilWebConfig.PegarArquivoWebSiteMap(pDiretorioBase);

            pSistema = string.Empty;
            int retornoGravarRotinasWebSiteMap = 0;
            if (!string.IsNullOrWhiteSpace(webSiteMap))
            {
                XmlDocument xmlDoc = new XmlDocument();

                xmlDoc.Load(webSiteMap);

                pSistema = ProcurarNomeSistema(xmlDoc.FirstChild);

                // False selects sitemap behaviour: the whole document is pruned, there is a single
                // root row with an empty level, and codes are one digit or letter per level.
                var isFuncionalidades = false;

                // May return null. In that case RemoverRotinasNaoAutorizadas strips every node,
                // the root element included.
                var rotinasDisponiveis = ProcurarListaRotinas(pSistema, pDiretorioBase);

                // The document's own children are passed in, which are the declaration and the
                // root element. This lets a null or empty list remove the root itself, while a
                // non-empty list prunes recursively from the top.
                if (xmlDoc.HasChildNodes)
                    RemoverRotinasNaoAutorizadas(xmlDoc.ChildNodes, rotinasDisponiveis, false);

                // Conversion reads the already pruned document, so removed nodes produce no rows.
                Rotinas RotinasTemp = ConverterXMLParaRotinas(xmlDoc, pSistema, isFuncionalidades);

                // Both the converted rows and the pruned XML are passed, because the access DLL
                // may expose either signature of IncluirRotinasSiteMap.
                retornoGravarRotinasWebSiteMap = IncluirRotinasSitemap(pDiretorioBase, pSistema, RotinasTemp, xmlDoc);


                if (retornoGravarRotinasWebSiteMap == 0)
                {
                    FactoryDados.Logger.Info("Incluiu rotinas sitemap no acesso");
                }
            }

            return retornoGravarRotinasWebSiteMap;
        }

        /// <summary>
        /// Returns null when the file is missing or no routine survives pruning, -1 when inclusion
        /// throws, and otherwise the IncluirRotinasFuncionalidades result of 0 or -1.
        /// </summary>
        private static int? GravarRotinasFuncionalidades(string pDiretorioBase, string pSistema)
        {
            var rotinasFuncionalidades = UtilWebConfig.PegarArquivoRotinasFuncionalidades(pDiretorioBase);

            if (string.IsNullOrWhiteSpace(rotinasFuncionalidades))
            {
                FactoryDados.Logger.Debug("Arquivo RotinasFuncionalidades não existente.");
                return null;
            }

            var xmlDoc = new XmlDocument();
            // Load runs outside the try block, so a malformed file throws to GravarRotinasAcesso.
            xmlDoc.Load(rotinasFuncionalidades);

            var isFuncionalidades = true;
            // The system name comes from the sitemap. With an empty name and no App_Code.dll, the
            // DLL name resolves to an empty string, File.Exists on the bare directory is false,
            // the list is null, and every routine is pruned.
            var rotinasDisponiveis = ProcurarListaRotinasFuncionalidades(pSistema, pDiretorioBase);
            if (xmlDoc.HasChildNodes)
                RemoverRotinasNaoAutorizadas(xmlDoc.DocumentElement.ChildNodes, rotinasDisponiveis, isFuncionalidades);


            // Conversion happens before the empty check. An empty root just gives an empty
            // Rotinas, which is then discarded.
            var RotinasTemp = ConverterXMLParaRotinas(xmlDoc, pSistema, isFuncionalidades);

            if (!xmlDoc.DocumentElement.HasChildNodes)
            {
                FactoryDados.Logger.Info("Nenhuma rotina encontrada para funcionalidades.");
                return null;
            }

            try
            {
                return IncluirRotinasFuncionalidades(pDiretorioBase, pSistema, RotinasTemp);
            }
            catch (Exception ex)
            {
                FactoryDados.Logger.Error(ex, "Erro ao incluir rotinas de funcionalidades.");
                return -1;
            }
        }

        /// <summary>
        /// Loads BKS.Acesso.dll from the base directory, or from the current directory when none is
        /// given. It converts Program.TipoProduto through TiposAcesso.ConverterTipoProduto, builds
        /// BoRotinas with that value, and calls IncluirRotinasSiteMap. Returns 0 on success and -1
        /// on any missing piece or exception.
        /// </summary>
        private static int IncluirRotinasSitemap(string pDiretorioBase, string pSistema, Rotinas pRotinas, XmlDocument xmlDoc)
        {
            var DLLAcesso = Path.Combine(string.IsNullOrEmpty(pDiretorioBase) ? Directory.GetCurrentDirectory() : pDiretorioBase, "BKS.Acesso.dll");
            var namespaceName = "TELVOVIO.ZALRADORAcesso.";
            var className = "BLL.BoRotinas";
            var methodName = "IncluirRotinasSiteMap";
            var tiposAcessoClassName = "DML.TiposAcesso";
            var converterMethodName = "ConverterTipoProduto";

            try
            {
                // LoadFile takes the full path built above.
                Assembly assembly = Assembly.LoadFile(DLLAcesso);

                Type type = assembly.GetType(namespaceName + className);
                if (type == null)
                {
                    FactoryDados.Logger.Error($"Class {className} not found in the assembly.");
                    return -1;
                }

                Type tiposAcessoType = assembly.GetType(namespaceName + tiposAcessoClassName);
                if (tiposAcessoType == null)
                {
                    FactoryDados.Logger.Error($"Class {tiposAcessoClassName} not found in the assembly.");
                    return -1;
                }

                // Looks for the overload taking exactly one int. It is invoked with a null target
                // below, so it has to be static.
                MethodInfo convertMethod = tiposAcessoType.GetMethod(converterMethodName, new Type[] { typeof(int) });

                if (convertMethod == null)
                {
                    FactoryDados.Logger.Error($"Method {converterMethodName} not found in the class {tiposAcessoClassName}.");
                    return -1;
                }

                // The converted access type is the value BoRotinas receives through its
                // constructor.
                var tipoAcesso = convertMethod.Invoke(null, new object[] { Program.TipoProduto });

                object[] constructorArguments = new object[] { tipoAcesso };

                // Activator.CreateInstance needs a public constructor that accepts the converted
                // value. If none exists it throws, and the general catch turns that into -1.
                object classInstance = Activator.CreateInstance(type, constructorArguments);

                if (classInstance == null)
                {
                    FactoryDados.Logger.Error("Unable to create an instance of the class " + className + ".");
                    return -1;
                }

                // The overload taking (string, Rotinas) is tried first. The XmlDocument overload
                // below is used only when this one is absent.
                MethodInfo methodInfo = type.GetMethod(
                    methodName,
                    BindingFlags.Instance | BindingFlags.Public,
                    null,
                    new Type[] { typeof(string), typeof(Rotinas) },
                    null
                );

                if (methodInfo != null)
                {
                    // An exception thrown inside the invoked method reaches the general catch
                    // wrapped in TargetInvocationException, so the logged message is the
                    // wrapper's.
                    methodInfo.Invoke(classInstance, new object[] { pSistema, pRotinas });
                }
                else
                {
                    MethodInfo methodInfo2 = type.GetMethod(
                    methodName,
                    BindingFlags.Instance | BindingFlags.Public,
                    null,
                    new Type[] { typeof(string), typeof(XmlDocument) },
                    null
                );

                    if (methodInfo2 == null)
                    {
                        FactoryDados.Logger.Error($"Neither method signature found for {methodName} in class {className}.");
                        return -1;
                    }
                    else
                        methodInfo2.Invoke(classInstance, new object[] { pSistema, xmlDoc });
                }
            }
            catch (FileNotFoundException ex)
            {
                FactoryDados.Logger.Error(ex, "DLL not found: " + ex.Message);
                return -1;
            }
            catch (BadImageFormatException ex)
            {
                FactoryDados.Logger.Error(ex, "Invalid DLL: " + ex.Message);
                return -1;
            }
            catch (Exception ex)
            {
                FactoryDados.Logger.Error(ex, "Error: " + ex.Message);
                return -1;
            }

            // Reached only when one of the two overloads ran without throwing.
            return 0;
        }

        /// <summary>
        /// Same reflection sequence as IncluirRotinasSitemap, with the class, method and converter
        /// names supplied by the caller. Unlike the routine variants, it applies no fallback for an
        /// empty base directory.
        /// </summary>
        private static int IncluirParametrosRotinas(string pDiretorioBase, List<ParametrosRotina> pParametrosRotinas, string className, string methodName, string tiposAcessoClassName, string converterMethodName)
        {
            try
            {
                var dllAcessoPath = Path.Combine(pDiretorioBase, "BKS.Acesso.dll");

                var namespaceName = "TELVOVIO.ZALRADORAcesso.";

                Assembly assembly = Assembly.LoadFile(dllAcessoPath);

                Type type = assembly.GetType(namespaceName + className);

                if (type == null)
                {
                    FactoryDados.Logger.Error($"Class {className} not found in the assembly.");
                    return -1;
                }

                Type tiposAcessoType = assembly.GetType(namespaceName + tiposAcessoClassName);
                if (tiposAcessoType == null)
                {
                    FactoryDados.Logger.Error($"Class {tiposAcessoClassName} not found in the assembly.");
                    return -1;
                }

                MethodInfo convertMethod = tiposAcessoType.GetMethod(converterMethodName, new Type[] { typeof(int) });

                if (convertMethod == null)
                {
                    FactoryDados.Logger.Error($"Method {converterMethodName} not found in the class {tiposAcessoClassName}.");
                    return -1;
                }

                var tipoAcesso = convertMethod.Invoke(null, new object[] { Program.TipoProduto });

                object[] constructorArguments = new object[] { tipoAcesso };

                object classInstance = Activator.CreateInstance(type, constructorArguments);

                if (classInstance == null)
                {
                    FactoryDados.Logger.Error("Unable to create an instance of the class " + className + ".");
                    return -1;
                }

                // The lookup is by name alone, so an overloaded IncluirParametrosRotina throws an
                // ambiguous-match exception, which the general catch turns into -1.
                MethodInfo methodInfo = type.GetMethod(methodName);

                if (methodInfo == null)
                {
                    FactoryDados.Logger.Error($"Method {methodName} not found in the class {className}.");
                    return -1;
                }

                // Chama o método
                object[] arguments = new object[] { pParametrosRotinas };
                // The whole list goes in as the method's single argument.
                methodInfo.Invoke(classInstance, arguments);
            }
            catch (FileNotFoundException ex)
            {
                FactoryDados.Logger.Error(ex, "DLL not found: " + ex.Message);
                return -1;
            }
            catch (BadImageFormatException ex)
            {
                FactoryDados.Logger.Error(ex, "Invalid DLL: " + ex.Message);
                return -1;
            }
            catch (Exception ex)
            {
                FactoryDados.Logger.Error(ex, "Error: " + ex.Message);
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Same reflection sequence as IncluirRotinasSitemap, but it calls
        /// IncluirRotinasFuncionalidades with the system name and rows, and has no XmlDocument
        /// alternative.
        /// </summary>
        private static int IncluirRotinasFuncionalidades(string pDiretorioBase, string pSistema, Rotinas pRotinas)
        {
            var DLLAcesso = Path.Combine(string.IsNullOrEmpty(pDiretorioBase) ? Directory.GetCurrentDirectory() : pDiretorioBase, "BKS.Acesso.dll");
            var namespaceName = "TELVOVIO.ZALRADORAcesso.";
            var className = "BLL.BoRotinas";
            var methodName = "IncluirRotinasFuncionalidades";
            var tiposAcessoClassName = "DML.TiposAcesso";
            var converterMethodName = "ConverterTipoProduto";


            try
            {
                Assembly assembly = Assembly.LoadFile(DLLAcesso);

                Type type = assembly.GetType(namespaceName + className);
                if (type == null)
                {
                    FactoryDados.Logger.Error($"Class {className} not found in the assembly.");
                    return -1;
                }

                Type tiposAcessoType = assembly.GetType(namespaceName + tiposAcessoClassName);
                if (tiposAcessoType == null)
                {
                    FactoryDados.Logger.Error($"Class {tiposAcessoClassName} not found in the assembly.");
                    return -1;
                }

                MethodInfo convertMethod = tiposAcessoType.GetMethod(converterMethodName, new Type[] { typeof(int) });


                if (convertMethod == null)
                {
                    FactoryDados.Logger.Error($"Method {converterMethodName} not found in the class {tiposAcessoClassName}.");
                    return -1;
                }

                var tipoAcesso = convertMethod.Invoke(null, new object[] { Program.TipoProduto });

                object[] constructorArguments = new object[] { tipoAcesso };


                object classInstance = Activator.CreateInstance(type, constructorArguments);

                if (classInstance == null)
                {
                    FactoryDados.Logger.Error("Unable to create an instance of the class " + className + ".");
                    return -1;
                }

                // Matched by name only, so the target method must not be overloaded.
                MethodInfo methodInfo = type.GetMethod(methodName);

                if (methodInfo == null)
                {
                    FactoryDados.Logger.Error($"Method {methodName} not found in the class {className}.");
                    return -1;
                }


                object[] arguments = new object[] { pSistema, pRotinas };
                methodInfo.Invoke(classInstance, arguments);



            }
            catch (FileNotFoundException ex)
            {
                FactoryDados.Logger.Error(ex, "DLL not found: " + ex.Message);
                return -1;
            }
            catch (BadImageFormatException ex)
            {
                FactoryDados.Logger.Error(ex, "Invalid DLL: " + ex.Message);
                return -1;
            }
            catch (Exception ex)
            {
                FactoryDados.Logger.Error(ex, "Error: " + ex.Message);
                return -1;
            }
            // Logged only after the reflected call returned normally.
            FactoryDados.Logger.Info("Rotinas incluídas com sucesso.");
            return 0;
        }

        /// <summary>
        /// Searches depth-first, in document order, for the first roles attribute whose text before
        /// the first '_' is non-empty. For example, roles="BPOBACK_Clientes" gives "BPOBACK". A
        /// value such as "_X" has an empty prefix, so the search goes on. Returns an empty string
        /// when no node qualifies.
        /// </summary>
        static string ProcurarNomeSistema(XmlNode pXmlNo)
        {
            while (pXmlNo != null)
            {
                string strValorNo = string.Empty;
                XmlAttribute content = null;

                if (pXmlNo.Attributes != null)
                    content = pXmlNo.Attributes["roles"];

                if (content != null)
                {
                    var split = content.Value.Split('_');
                    if (split.Length > 0)
                    {
                        if (!string.IsNullOrEmpty(split[0]))
                            return split[0];
                    }
                }

                // Recursing into the first child also covers that child's siblings, because the
                // loop walks NextSibling. The whole subtree is searched before the next sibling at
                // this level.
                if (pXmlNo.FirstChild != null)
                {
                    strValorNo = ProcurarNomeSistema(pXmlNo.FirstChild);
                }

                if (!string.IsNullOrEmpty(strValorNo))
                    return strValorNo;

                pXmlNo = pXmlNo.NextSibling;
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns null when the system has no DLL mapping, the DLL is missing, the type or method
        /// cannot be found, the call returns null, or any step throws.
        /// </summary>
        static List<TELVOVIO.Modulos.DML.ParametrosRotina>? ProcurarListaParametrosRotina(string pSistema = "", string pDiretorioBase = "")
        {
            try
            {
                var dllPathName = RetornarDllProcessosPorNomeSistema(pSistema);

                // An unknown system maps to an empty name, so the combined path is just the base
                // directory. File.Exists returns false for a directory, which leads to null.
                var pathCombine = Path.Combine(pDiretorioBase, dllPathName);

                if (!File.Exists(pathCombine))
                    return null;

                //Cria as procedures de parametros de rota faltantes
                TELVOVIO.Dados.CriarProc.AlimentarTodosOsScripts(pDiretorioBase);

                Assembly assemblyParametrosDisponiveis = Assembly.Load(File.ReadAllBytes(pathCombine));
                if (assemblyParametrosDisponiveis == null)
                    return null;

                // The type is tried in the global namespace first, then as "<assembly
                // name>.ParametrosDisponiveis".
                Type parametrosDisponiveisType = assemblyParametrosDisponiveis.GetType("ParametrosDisponiveis");
                if (parametrosDisponiveisType == null)
                    parametrosDisponiveisType = assemblyParametrosDisponiveis.GetType(assemblyParametrosDisponiveis.GetName().Name + ".ParametrosDisponiveis");

                if (parametrosDisponiveisType == null)
                    return null;

                MethodInfo retornaParametrosRotinasDisponiveisMethod = parametrosDisponiveisType.GetMethod(
                                    "RetornaParametrosRotinasDisponiveis",
                                    BindingFlags.Public | BindingFlags.Static
                );

                if (retornaParametrosRotinasDisponiveisMethod == null)
                    return null;

                
                // The method is static, so the type object passed as the target is ignored.
                object parametrosRotinasList = retornaParametrosRotinasDisponiveisMethod.Invoke(parametrosDisponiveisType , new object[] { });

                if (parametrosRotinasList == null)
                    return null;

                // A result of any other type makes this cast throw, and the catch then logs the
                // error and returns null.
                return (List<TELVOVIO.Modulos.DML.ParametrosRotina>)parametrosRotinasList;                
            }
            catch (Exception ex)
            {
                Program.Logger.Error(ex, "Ocorreu um erro durante a busca por parametros de rotinas");
                return null;
            }
        }

        /// <summary>
        /// App_Code.dll takes priority. When it exists, the per-system DLL is never tried, even if
        /// App_Code lacks the type or method. The returned dictionary's keys are the routine names
        /// that pruning compares with the part of roles after '_'.
        /// </summary>
        static Dictionary<string, string>? ProcurarListaRotinas(string pSistema, string pDiretorioBase = "")
        {
            try
            {
                if (string.IsNullOrEmpty(pDiretorioBase))
                    pDiretorioBase = Directory.GetCurrentDirectory();

                string dllPath = Path.Combine(pDiretorioBase, "App_Code.dll");
                if (File.Exists(dllPath))
                {
                    Assembly assembly = Assembly.Load(File.ReadAllBytes(dllPath));
                    if (assembly != null)
                    {

                        // Inside App_Code.dll only the global-namespace type is looked up.
                        Type dynamicType = assembly.GetType("RotinasDisponiveis");
                        if (dynamicType != null)
                        {

                            MethodInfo retornarRotinasDisponiveisMethod = dynamicType.GetMethod(
                                "RetornarRotinasDisponiveis",
                                BindingFlags.Public | BindingFlags.Static
                            );

                            if (retornarRotinasDisponiveisMethod != null)
                            {
                                dynamic result = retornarRotinasDisponiveisMethod.Invoke(dynamicType, null);
                                if (result != null)
                                {
                                    // Converting the dynamic result to the dictionary type throws
                                    // if the result is of another type. The catch below logs that,
                                    // and the method returns null.
                                    return (Dictionary<string, string>)result;
                                }
                            }

                        }
                    }

                }
                else
                {
                    var dllPathName = RetornarDllProcessosPorNomeSistema(pSistema);

                    var pathCombine = Path.Combine(pDiretorioBase, dllPathName);

                    if (File.Exists(pathCombine))
                    {
                        Assembly assemblyRotinasDisponiveis = Assembly.Load(File.ReadAllBytes(pathCombine));
                        if (assemblyRotinasDisponiveis != null)
                        {
                            // Three names are tried in turn: the global type, "<assembly
                            // name>.RotinasDisponiveis", and "<assembly
                            // name>.AppCode.RotinasDisponiveis".
                            Type rotinasDisponiveisType = assemblyRotinasDisponiveis.GetType("RotinasDisponiveis");

                            if (rotinasDisponiveisType == null)
                            {
                                rotinasDisponiveisType = assemblyRotinasDisponiveis.GetType(assemblyRotinasDisponiveis.GetName().Name + ".RotinasDisponiveis");

                                if (rotinasDisponiveisType == null)
                                {
                                    rotinasDisponiveisType = assemblyRotinasDisponiveis.GetType(assemblyRotinasDisponiveis.GetName().Name + ".AppCode" + ".RotinasDisponiveis");
                                }
                            }

                            if (rotinasDisponiveisType != null)
                            {
                                MethodInfo retornarRotinasDisponiveisMethod = rotinasDisponiveisType.GetMethod(
                                        "RetornarRotinasDisponiveis",
                                        BindingFlags.Public | BindingFlags.Static
                                    );

                                if (retornarRotinasDisponiveisMethod != null)
                                {
                                    dynamic result = retornarRotinasDisponiveisMethod.Invoke(rotinasDisponiveisType, null);
                                    if (result != null)
                                    {
                                        return (Dictionary<string, string>)result;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.Logger.Error(ex, "TELVOVIO.SQL.EXE");
            }

            return null;
        }

        /// <summary>
        /// Mirrors ProcurarListaRotinas but calls RetornarRotinasFuncionalidades. In the per-system
        /// DLL it tries only the global and "&lt;assembly name&gt;." type names, without the
        /// AppCode variant.
        /// </summary>
        static Dictionary<string, string>? ProcurarListaRotinasFuncionalidades(string pSistema, string pDiretorioBase = "")
        {
            try
            {
                if (string.IsNullOrEmpty(pDiretorioBase))
                    pDiretorioBase = Directory.GetCurrentDirectory();

                string dllPath = Path.Combine(pDiretorioBase, "App_Code.dll");
                if (File.Exists(dllPath))
                {
                    Assembly assembly = Assembly.Load(File.ReadAllBytes(dllPath));
                    if (assembly != null)
                    {
                        Type dynamicType = assembly.GetType("RotinasDisponiveis");
                        if (dynamicType != null)
                        {

                            MethodInfo retornarRotinasFunciona = dynamicType.GetMethod(
                                "RetornarRotinasFuncionalidades",
                                BindingFlags.Public | BindingFlags.Static
                            );

                            if (retornarRotinasFunciona != null)
                            {
                                dynamic result = retornarRotinasFunciona.Invoke(dynamicType, null);
                                if (result != null)
                                {
                                    return (Dictionary<string, string>)result;
                                }
                            }
                        }
                    }
                }
                else
                {
                    var dllPathName = RetornarDllProcessosPorNomeSistema(pSistema);

                    var pathCombine = Path.Combine(pDiretorioBase, dllPathName);

                    if (File.Exists(pathCombine))
                    {
                        Assembly assemblyRotinasDisponiveis = Assembly.Load(File.ReadAllBytes(pathCombine));

                        if (assemblyRotinasDisponiveis != null)
                        {
                            Type rotinasDisponiveisType = assemblyRotinasDisponiveis.GetType("RotinasDisponiveis") ??
                                                            assemblyRotinasDisponiveis.GetType(assemblyRotinasDisponiveis.GetName().Name + ".RotinasDisponiveis");

                            if (rotinasDisponiveisType != null)
                            {
                                MethodInfo retornarRotinasDisponiveisMethod = rotinasDisponiveisType.GetMethod(
                                    "RetornarRotinasFuncionalidades",
                                    BindingFlags.Public | BindingFlags.Static
                                );

                                if (retornarRotinasDisponiveisMethod != null)
                                {
                                    dynamic result = retornarRotinasDisponiveisMethod.Invoke(rotinasDisponiveisType, null);
                                    if (result != null)
                                    {
                                        return (Dictionary<string, string>)result;
                                    }
                                }
                                else
                                {
                                    // Only this branch logs a missing method. A missing method in
                                    // App_Code.dll silently returns null.
                                    FactoryDados.Logger.Error("Method 'RetornarRotinasFuncionalidades' not found in class 'RotinasDisponiveis'.");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.Logger.Error(ex, "TELVOVIO.SQL.EXE");
            }

            return null;
        }

        /// <summary>
        /// Prunes the XML in place. A null or empty list removes every node passed in. Otherwise an
        /// element stays if its roles value splits on '_' into exactly two parts and the second
        /// part is a key of the list. It also stays when, after its children are pruned, some
        /// element child still has a title other than "-". The flag is only passed on to the
        /// recursive calls.
        /// </summary>
        static void RemoverRotinasNaoAutorizadas(XmlNodeList pListaDeNos, Dictionary<string, string>? pRotinasDisponiveis, bool isFuncionalidades)
        {
            // Retira todas as rotinas para funcionalidades caso não tenha nenhuma funcionalidade disponivel om as preBuild
            if (pRotinasDisponiveis == null || pRotinasDisponiveis.Count == 0)
            {
                // Iteration runs backwards because XmlNodeList is live. Removing a node shifts
                // later indices, and going backwards means those shifts only touch nodes already
                // visited.
                for (int i = pListaDeNos.Count - 1; i >= 0; i--)
                {
                    XmlNode xmlNodeTemporario = pListaDeNos[i];

                    // Every node in the list is removed, whatever its type, including text and
                    // comments. For the document's own children the parent is the XmlDocument.
                    xmlNodeTemporario.ParentNode.RemoveChild(xmlNodeTemporario);
                }

                return;
            }


            for (int i = pListaDeNos.Count - 1; i >= 0; i--)
            {
                XmlNode xmlNodeTemp = pListaDeNos[i];

                if (xmlNodeTemp.NodeType == XmlNodeType.Element)
                {
                    bool isRotinaDisponivel = false;

                    if (xmlNodeTemp.Attributes?["roles"] != null)
                    {
                        var splitString = xmlNodeTemp.Attributes["roles"].Value.Split('_');

                        // For example, roles="BPOBACK_Clientes" keeps the node when "Clientes" is
                        // a key. "A|B" or "X_Y_Z" does not split into two parts on '_', so the
                        // node depends on its children.
                        if (splitString.Length == 2 && pRotinasDisponiveis.ContainsKey(splitString[1]))
                        {
                            isRotinaDisponivel = true;
                        }
                    }

                    // Children are pruned first, so the check below sees only the children that
                    // survived.
                    if (xmlNodeTemp.HasChildNodes)
                        RemoverRotinasNaoAutorizadas(xmlNodeTemp.ChildNodes, pRotinasDisponiveis, isFuncionalidades);

                    // Validar aqui se o no deve ser removido, caso tenha algum filho that is not like "-" retorna true
                    if (!isRotinaDisponivel && !VerificarItensValidos(xmlNodeTemp.ChildNodes))
                    {
                        // A group without a matching role disappears once none of its remaining
                        // element children has a real title, for example when only "-" separators
                        // are left.
                        xmlNodeTemp.ParentNode.RemoveChild(xmlNodeTemp);
                    }
                }
            }
        }

        /// <summary>
        /// Maps a system name to the WebApp DLL that holds its available lists. Unknown names give
        /// an empty string, which callers turn into a path that fails File.Exists.
        /// </summary>
        static string RetornarDllProcessosPorNomeSistema(string pSistema)
        {
            return pSistema switch
            {
                "BPOCMSS" => "WebAppComissoes.dll",
                "BPOBACK" => "WebAppBackOffice.dll",
                "BPOCONSIG" => "WebAppConsig.dll",
                "BPOCARTAO" => "WebAppCartao.dll",
                "BPOACESSO" => "WebAppAcesso.dll",
                _ => string.Empty,
            };
        }

        /// <summary>
        /// Returns true as soon as one element child has a title other than "-". A missing title
        /// attribute counts as valid, since its null value is not "-". Non-element children are
        /// ignored, and an empty list gives false.
        /// </summary>
        static bool VerificarItensValidos(XmlNodeList pListaDeNos)
        {
            for (int i = 0; i < pListaDeNos.Count; i++)
            {
                XmlNode xmlNodeTemp = pListaDeNos[i];
                if (xmlNodeTemp.NodeType == XmlNodeType.Element)
                {
                    if (xmlNodeTemp.Attributes?["title"]?.Value != "-")
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Runs a full DLL scan on every call and reports whether any MetodosDisponiveis type
        /// returned a dictionary.
        /// </summary>
        public static bool WebServiceControleAcesso(string pDiretorioBase = "")
        {
            CarregarMetodosWsDisponiveis(pDiretorioBase);

            return metodosDisponiveis != null;
        }

        /// <summary>
        /// Gives the menu caption for the root row. "BPOVEIC" has a caption here but no DLL entry
        /// in RetornarDllProcessosPorNomeSistema, so its routine lists resolve to null.
        /// </summary>
        static string ObterDescricaoMenu(string pNomeSistema)
        {
            return pNomeSistema switch
            {
                "BPOCMSS" => "Comissões",
                "BPOBACK" => "BackOffice",
                "BPOCONSIG" => "Front Empréstimo",
                "BPOCARTAO" => "Front Cartao",
                "BPOVEIC" => "Front Veículos",
                "BPOACESSO" => "Acesso",
                _ => string.Empty,
            };
        }

        /// <summary>
        /// The array is positional: system, routine name, routine description, menu description,
        /// level. Convert.ToString turns a null entry into an empty string.
        /// </summary>
        static void IncluiRegistroRotinas(Rotinas pRotinas, object[] pCampos)
        {
            pRotinas.Add(
                new TELVOVIO.ZALRADORPadrao.DML.Rotina
                {
                    NomeSistema = Convert.ToString(pCampos[0]),
                    NomeRotina = Convert.ToString(pCampos[1]),
                    DescricaoRotina = Convert.ToString(pCampos[2]),
                    DescricaoMenu = Convert.ToString(pCampos[3]),
                    Nivel = Convert.ToString(pCampos[4])
                }
            );
        }

        static Rotinas ConverterXMLParaRotinas(XmlDocument xmlDoc, string pNomeSistema, bool isFuncionalidades)
        {
            // One counter is shared by the whole conversion through ref. It numbers rows without
            // roles across all depths, and across all top elements in funcionalidades mode.
            int pContador = 0;
            var rotinas = new Rotinas();

            if (isFuncionalidades)
            {
                // Funcionalidades mode adds one root row per top element. Each root gets the next
                // index, so the top elements' levels are "A", "B", ... and never share a code.
                int iBase = 0;

                foreach (XmlNode no in xmlDoc.DocumentElement.ChildNodes)
                {
                    if (no.NodeType == XmlNodeType.Element)
                    {
                        // The element's title is used when present, otherwise the system's menu
                        // caption.
                        string titleBase = no.Attributes?["title"]?.InnerText ?? ObterDescricaoMenu(pNomeSistema);
                        string nivelBase = GenerateNextCode(string.Empty, iBase++, isFuncionalidades);

                        IncluiRegistroRotinas(
                            rotinas,
                            new object[] {
                                        pNomeSistema,
                                        string.Empty,
                                        titleBase,
                                        titleBase,
                                        nivelBase
                            }
                        );

                        // The children are coded under the root's level. For example, under "B"
                        // the first two children get "BA" and "BB".
                        MontarRotinasRecursivo(no, nivelBase, pNomeSistema, ref rotinas, ref pContador, isFuncionalidades);
                    }
                }

            } else
            {
                // In sitemap mode the single root row always carries the system caption and an
                // empty level code.
                string titleBase = ObterDescricaoMenu(pNomeSistema);

                IncluiRegistroRotinas(
                    rotinas,
                    new object[] {
                                        pNomeSistema,
                                        string.Empty,
                                        titleBase,
                                        titleBase,
                                        string.Empty
                    }
                );

                // The sitemap root is the document element. Its FirstChild is the top menu node,
                // and that node's children become the first-level entries. A null or empty
                // available list prunes the root too, and then only the root row is left.
                if (xmlDoc.DocumentElement?.FirstChild != null)
                    MontarRotinasRecursivo(xmlDoc.DocumentElement.FirstChild, string.Empty, pNomeSistema, ref rotinas, ref pContador, isFuncionalidades);
            }

            return rotinas;
        }

        /// <summary>
        /// Walks one node's element children. Each child with a title other than "-" gets the next
        /// code under codigoPai, adds a row and is processed recursively. Children with no title
        /// attribute are skipped together with their subtrees, and "-" separators use up no code.
        /// </summary>
        static void MontarRotinasRecursivo(XmlNode no, string codigoPai, string pNomeSistema, ref Rotinas _rotinas, ref int pContador, bool isFuncionalidades)
        {
            int i = 0;
            for (int j = 0; j < no.ChildNodes.Count; j++)
            {

                if (no.ChildNodes[j].NodeType == XmlNodeType.Element)
                {
                    if (no.ChildNodes[j].Attributes?.GetNamedItem("title") != null &&
                        no.ChildNodes[j].Attributes["title"].InnerText != "-")
                    {
                        string codigo = GenerateNextCode(codigoPai, i, isFuncionalidades);

                        // The index advances for every titled child, even one whose roles value
                        // yields no row. Such a child still uses up a code, and its subtree is
                        // still visited.
                        i++;

                        if (no.ChildNodes[j].Attributes["roles"] != null)
                        {
                            var content = no.ChildNodes[j].Attributes["roles"].InnerText;
                            string[] valAcesso;

                            // A '|' takes precedence as separator. For example, "BPOBACK|Clientes"
                            // and "BPOBACK_Clientes" both give the routine name "Clientes".
                            if (content.Contains("|"))
                                valAcesso = content.Split('|');
                            else
                                valAcesso = content.Split('_');

                            // Anything other than exactly two parts adds no row for this node.
                            if (valAcesso.Length == 2)
                            {
                                // The description attribute falls back to the title.
                                string descricao = no.ChildNodes[j].Attributes["description"]?.InnerText ?? no.ChildNodes[j].Attributes["title"].InnerText;

                                IncluiRegistroRotinas(
                                    _rotinas,
                                    new object[] {
                                        pNomeSistema,
                                        valAcesso[1],
                                        no.ChildNodes[j].Attributes["title"].InnerText,
                                        descricao,
                                        codigo
                                    });
                            }
                        }
                        else
                        {
                            // A node without roles is a menu group. Its menu description is
                            // prefixed with the running counter, so the third group found anywhere
                            // in the tree reads like "3_Cadastros".
                            pContador++;

                            string descricao = no.ChildNodes[j].Attributes["description"]?.InnerText ?? no.ChildNodes[j].Attributes["title"].InnerText;

                            IncluiRegistroRotinas(
                                _rotinas,
                                new object[] {
                                    pNomeSistema,
                                    string.Empty,
                                    no.ChildNodes[j].Attributes["title"].InnerText,
                                    $"{pContador}_{descricao}",
                                    codigo
                                });
                        }

                        // Each level of recursion appends one code segment to the parent's code,
                        // so the length of a code shows its depth.
                        MontarRotinasRecursivo(no.ChildNodes[j], codigo, pNomeSistema, ref _rotinas, ref pContador, isFuncionalidades);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the parent code with one segment added for the given zero-based index. The two
        /// modes use different segment formats.
        /// </summary>
        private static string GenerateNextCode(string codigoPai, int index, bool isFuncionalidades)
        {
            if (isFuncionalidades)
            {
                char[] alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray();

                string result = string.Empty;

                // Funcionalidades codes use bijective base 26. For 26, 26 % 26 = 0 gives "A", then
                // index = 1 - 1 = 0 gives "AA" and the loop ends. So 0 gives "A", 25 gives "Z", 26
                // gives "AA" and 27 gives "AB".
                do
                {
                    result = alphabet[index % 26] + result;
                    index = (index / 26) - 1;
                } while (index >= 0);

                return codigoPai + result;
            }

            // Sitemap segments are one character: 0-9 are digits and 10 upward become letters. For
            // example, parent "1" with index 12 gives 12 - 10 + 'A' = 'C', so the code is "1C".
            return codigoPai + (index > 9 ? char.ConvertFromUtf32((index - 10) + 'A') : index.ToString());
        }
    }

}
