using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Xml;

namespace TELVOVIO.Util
{
    /// <summary>
    /// Lê as chaves de configuração do arquivo gravado pela aplicação em APP_CONFIG_FILE: um
    /// appsettings*.json (propriedades da raiz) ou um XML com &lt;appSettings&gt;&lt;add key value/&gt;.
    /// O arquivo é lido a cada chamada, pois pode ser trocado durante a execução.
    /// </summary>
    public static class ManagerAppSettings
    {
        /// <summary>
        /// Valor da chave; vazio quando a chave ou o arquivo não existir.
        /// </summary>
        public static string GetValue(string pChave)
        {
            return LerArquivo().TryGetValue(pChave, out string valor) ? valor : String.Empty;
        }

        public static string[] GetAllKeys()
        {
            return new List<string>(LerArquivo().Keys).ToArray();
        }

        private static Dictionary<string, string> LerArquivo()
        {
            var chaves = new Dictionary<string, string>();
            string arquivo = AppDomain.CurrentDomain.GetData("APP_CONFIG_FILE")?.ToString();
            if (String.IsNullOrEmpty(arquivo) || !File.Exists(arquivo))
            {
                return chaves;
            }

            if (Path.GetExtension(arquivo).Equals(".json", StringComparison.OrdinalIgnoreCase))
            {
                using (var json = JsonDocument.Parse(File.ReadAllText(arquivo)))
                {
                    foreach (var item in json.RootElement.EnumerateObject())
                    {
                        chaves[item.Name] = item.Value.ValueKind == JsonValueKind.String ? item.Value.GetString() : item.Value.GetRawText();
                    }
                }
                return chaves;
            }

            var xml = new XmlDocument();
            xml.Load(arquivo);
            foreach (XmlElement item in xml.SelectNodes("//appSettings/add"))
            {
                chaves[item.GetAttribute("key")] = item.GetAttribute("value");
            }
            return chaves;
        }
    }
}
