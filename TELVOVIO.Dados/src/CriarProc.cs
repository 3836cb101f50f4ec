using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using TELVOVIO.Util;

namespace TELVOVIO.Dados
{
    /// <summary>
    /// Criação das procedures de um diretório base (pasta bin da aplicação). Cada arquivo
    /// Procs/&lt;UDL&gt;/&lt;procedure&gt;.sql tem um único CREATE PROCEDURE, criado na base da UDL
    /// de mesmo nome da pasta; o nome do arquivo é o nome da procedure.
    /// </summary>
    public static class CriarProc
    {
        /// <summary>
        /// Arquivo de configuração do utilitário no diretório base (formato appSettings).
        /// </summary>
        public const string ARQUIVO_CONFIG = "SqlUtil.config";
        public const string PASTA_PROCS = "Procs";

        private static string diretorioBase = string.Empty;
        private static List<Procedure> procedures = new List<Procedure>();

        /// <summary>
        /// Procedures com seus parâmetros, gerado por GerarRegraAcessoXML.
        /// </summary>
        public static XmlDocument Docregras { get; private set; }

        public static string ObterArquivoConfigSqlUtil(string pDiretorioBase)
        {
            return Path.Combine(Diretorio(pDiretorioBase), ARQUIVO_CONFIG);
        }

        /// <summary>
        /// Define o diretório base usado quando um método recebe o diretório vazio.
        /// </summary>
        public static void CarregarConfiguracao(string pDiretorioBase)
        {
            diretorioBase = Diretorio(pDiretorioBase);
            FactoryDados.Logger.Debug("Diretório base: {0}", diretorioBase);
        }

        /// <summary>
        /// Configuração por sigla de cliente e alias de instalação: o cadastro de instalações não
        /// faz parte desta versão.
        /// </summary>
        public static void CarregarConfiguracao(string pSigla, string pAlias, string pDiretorioBase)
        {
            throw new NotSupportedException("Configuração por instalação não disponível: " + pSigla + "/" + pAlias);
        }

        /// <summary>
        /// Lê os scripts de Procs/&lt;UDL&gt;/*.sql do diretório base, ordenados pelo nome da procedure.
        /// </summary>
        public static void AlimentarTodosOsScripts(string pDiretorioBase)
        {
            procedures = new List<Procedure>();
            string pasta = Path.Combine(Diretorio(pDiretorioBase), PASTA_PROCS);
            if (!Directory.Exists(pasta))
            {
                FactoryDados.Logger.Warn("Pasta de scripts não encontrada: {0}", pasta);
                return;
            }

            foreach (string pastaUdl in Directory.GetDirectories(pasta))
            {
                foreach (string arquivo in Directory.GetFiles(pastaUdl, "*.sql"))
                {
                    procedures.Add(new Procedure
                    {
                        Nome = Path.GetFileNameWithoutExtension(arquivo),
                        Udl = Path.GetFileName(pastaUdl),
                        Script = File.ReadAllText(arquivo)
                    });
                }
            }
            procedures.Sort(new NameComparer());
            FactoryDados.Logger.Debug("{0} scripts carregados de {1}", procedures.Count, pasta);
        }

        /// <summary>
        /// Cria as procedures nas bases das UDLs (pUDLs separadas por ';'; vazio = todas).
        /// Cada procedure é excluída e criada de novo; com pSomenteNaoExistentes só as que a base
        /// não tem são criadas. Um erro é registrado e a criação segue com as demais.
        /// </summary>
        /// <returns>0 quando todas foram criadas, senão a quantidade de erros</returns>
        public static int CriarProcs(bool pSomenteNaoExistentes, string pDiretorioBase, string pUDLs)
        {
            AlimentarTodosOsScripts(pDiretorioBase);
            string[] udls = (pUDLs ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            int erros = 0;

            foreach (IGrouping<string, Procedure> grupo in procedures.Where(p => udls.Length == 0 || udls.Contains(p.Udl, StringComparer.OrdinalIgnoreCase)).GroupBy(p => p.Udl))
            {
                FactoryDados.Logger.Info("Criando procedures na base {0}", grupo.Key);
                DALDados dados;
                try
                {
                    dados = new DALDados(grupo.Key, string.Empty);
                }
                catch (Exception ex)
                {
                    erros += grupo.Count();
                    FactoryDados.Logger.Error(ex, "Não foi possível acessar a base {0}", grupo.Key);
                    continue;
                }

                foreach (Procedure proc in grupo)
                {
                    try
                    {
                        if (pSomenteNaoExistentes && dados.ExisteObjetoAlias(proc.Nome, "P"))
                        {
                            FactoryDados.Logger.Debug("Procedure {0} já existe na base {1}", proc.Nome, grupo.Key);
                            continue;
                        }
                        dados.RemoverProcedure(proc.Nome);
                        dados.ExecuteCmd2(proc.Nome, proc.Script);
                        FactoryDados.Logger.Info("Procedure {0} criada na base {1}", proc.Nome, grupo.Key);
                    }
                    catch (Exception ex)
                    {
                        erros++;
                        FactoryDados.Logger.Error("Erro ao criar a procedure {0} na base {1}: {2}", proc.Nome, grupo.Key, ex.Message);
                    }
                }
            }

            FactoryDados.Logger.Info("Criação de procedures concluída, erros: {0}", erros);
            return erros;
        }

        /// <summary>
        /// Criação por sigla de cliente: o cadastro de instalações não faz parte desta versão.
        /// </summary>
        public static int CriarProcs(string pSigla, string pDiretorioBase, string pUDLs)
        {
            throw new NotSupportedException("Criação por sigla de cliente não disponível: " + pSigla);
        }

        /// <summary>
        /// Monta Docregras: cada procedure dos scripts com seus parâmetros (nome, DbType e direção)
        /// como a base da UDL os informa.
        /// </summary>
        public static void GerarRegraAcessoXML(string pDiretorioBase)
        {
            AlimentarTodosOsScripts(pDiretorioBase);
            Docregras = new XmlDocument();
            XmlElement raiz = Docregras.CreateElement("RegrasDeAcesso");
            Docregras.AppendChild(raiz);
            Dictionary<string, DALDados> bases = new Dictionary<string, DALDados>();

            foreach (Procedure proc in procedures)
            {
                try
                {
                    DbParameter[] parametros = Base(bases, proc.Udl).ObterParametros(proc.Nome);
                    XmlElement regra = Docregras.CreateElement("Regra");
                    regra.SetAttribute("Procedure", proc.Nome);
                    regra.SetAttribute("Udl", proc.Udl);
                    foreach (DbParameter p in parametros)
                    {
                        XmlElement parametro = Docregras.CreateElement("Parametro");
                        parametro.SetAttribute("Nome", p.ParameterName);
                        parametro.SetAttribute("Tipo", p.DbType.ToString());
                        parametro.SetAttribute("TipoParametro", p.Direction.ToString());
                        regra.AppendChild(parametro);
                    }
                    raiz.AppendChild(regra);
                }
                catch (Exception ex)
                {
                    FactoryDados.Logger.Warn("Parâmetros da procedure {0} não obtidos na base {1}: {2}", proc.Nome, proc.Udl, ex.Message);
                }
            }
        }

        /// <summary>
        /// Todos os scripts num só texto, separados como o cliente do banco espera.
        /// </summary>
        public static string PegaScriptPronto(string pDiretorioBase)
        {
            AlimentarTodosOsScripts(pDiretorioBase);
            return MontarScript(procedures);
        }

        /// <summary>
        /// Grava os scripts em pPath: um arquivo por procedure (Procs/&lt;UDL&gt;/&lt;procedure&gt;.sql)
        /// ou um só (Procs.sql); com pSomenteDiferenca só os das procedures que a base não tem.
        /// </summary>
        public static void SalvarProcs(string pPath, bool pSomenteDiferenca, bool pArquivoUnico, string pDiretorioBase)
        {
            AlimentarTodosOsScripts(pDiretorioBase);
            Dictionary<string, DALDados> bases = new Dictionary<string, DALDados>();
            List<Procedure> lista = pSomenteDiferenca
                ? procedures.Where(p => !Base(bases, p.Udl).ExisteObjetoAlias(p.Nome, "P")).ToList()
                : procedures;

            if (pArquivoUnico)
            {
                File.WriteAllText(Path.Combine(pPath, PASTA_PROCS + ".sql"), MontarScript(lista));
                return;
            }

            foreach (Procedure proc in lista)
            {
                string pasta = Path.Combine(pPath, PASTA_PROCS, proc.Udl);
                Directory.CreateDirectory(pasta);
                File.WriteAllText(Path.Combine(pasta, proc.Nome + ".sql"), proc.Script);
            }
        }

        /// <summary>
        /// Acesso à base da UDL, criado uma vez por UDL (lê a UDL e o usuário e senha).
        /// </summary>
        private static DALDados Base(Dictionary<string, DALDados> pBases, string pUdl)
        {
            if (!pBases.TryGetValue(pUdl, out DALDados dados))
                pBases[pUdl] = dados = new DALDados(pUdl, string.Empty);
            return dados;
        }

        private static string MontarScript(List<Procedure> pProcedures)
        {
            bool mySql = Ambiente.TipoBanco == tpCliDB.MySQL;
            StringBuilder sb = new StringBuilder();
            if (mySql)
                sb.AppendLine("DELIMITER $$");
            foreach (Procedure proc in pProcedures)
                sb.AppendLine("-- " + proc.Udl).AppendLine(proc.Script.TrimEnd()).AppendLine(mySql ? "$$" : "GO");
            if (mySql)
                sb.AppendLine("DELIMITER ;");
            return sb.ToString();
        }

        private static string Diretorio(string pDiretorioBase)
        {
            if (!string.IsNullOrWhiteSpace(pDiretorioBase))
                return pDiretorioBase;
            return string.IsNullOrEmpty(diretorioBase) ? Arquivos.GetCorrenteDirectory() : diretorioBase;
        }
    }
}
