/*
 * Web helpers for a configuration switch and for identifying the client. DesativarMultiplosAcessos
 * reads the DESATIVAR_MULTI_ACESSOS setting once and caches it. RetornaIPCliente picks the client
 * address from the request. RetornarNomeEstacao turns that address into a host name through DNS,
 * falling back to the address itself. Only the first string constant is read in this class.
 */
using System;
using System.Net;
using System.Web;

namespace TELVOVIO.Util
{
    public class Web
    {
        public const string C_PARAMETRO_DESATIVAR_MULTIPLOS_ACESSOS = "DESATIVAR_MULTI_ACESSOS";

        public const string C_SESSAO_MENSAGEM_SESSAO_ENCERRADA = "MSG_SESSAO_ENCERRADA";
        public const string C_SESSAO_GERAR_DADOS_AUDITORIA = "SESSAO_GERAR_DADOS_AUDITORIA";
        public const string C_SESSAO_ROTINA_AUDITORIA = "SESSAO_ROTINA_AUDITORIA";
        public const string C_SESSAO_AUDITORIA_ID = "AUDITORIA_ID";
        public const string C_SESSAO_AUDITORIA = "Session.Auditoria";

        private static bool? desativarMultiplosAcessos = null;

        public static bool DesativarMultiplosAcessos
        {
            get
            {
                if (desativarMultiplosAcessos.HasValue)
                {
                    return desativarMultiplosAcessos.Value;
                }

                // Cached in a static on first read, so configuration changes after that are not
                // seen until the process restarts. Concurrent first reads may each compute the
                // value, which gives the same result; the cache is set only once it is computed.
                bool desativar = false;

                // The key must exist and its value must be exactly "S", case-sensitive, to turn
                // the switch on; a missing key, "N", "s" or any other value leaves it false.
                if (Array.IndexOf(ManagerAppSettings.GetAllKeys(), C_PARAMETRO_DESATIVAR_MULTIPLOS_ACESSOS) >= 0)
                {
                    desativar = (ManagerAppSettings.GetValue(C_PARAMETRO_DESATIVAR_MULTIPLOS_ACESSOS) == "S");
                }

                desativarMultiplosAcessos = desativar;
                return desativar;
            }
        }

        public static string RetornarNomeEstacao(string pIpCliente)
        {
            try
            {
                // Accepts a host name or an IP string. If the lookup fails, for example because
                // there is no reverse DNS entry, the catch returns the input unchanged, so callers
                // get it back instead of an exception.
                var entry = Dns.GetHostEntry(pIpCliente);

                if (!string.IsNullOrWhiteSpace(entry.HostName))
                {
                    return entry.HostName;
                }

                return pIpCliente;
            }
            catch
            {
                return pIpCliente;
            }
        }

        protected string RetornaIPCliente(HttpContext httpContext)
        {
            string ip = httpContext.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];

            if (!string.IsNullOrEmpty(ip))
            {
                string[] ipRange = ip.Split(',');
                if (ipRange.Length != 0)
                {
                    return ipRange[0];
                }
            }

            // Without a forwarded header, the direct peer address is used, and UserHostAddress is
            // the last fallback when that is blank.
            ip = httpContext.Request.ServerVariables["REMOTE_ADDR"];
            if (!string.IsNullOrWhiteSpace(ip))
            {
                return ip;
            }

            return httpContext.Request.UserHostAddress;

        }
    }
}
