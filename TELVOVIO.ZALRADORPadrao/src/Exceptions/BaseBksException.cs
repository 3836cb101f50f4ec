using TELVOVIO.Util;
using Newtonsoft.Json;
using TELVOVIO.ZALRADORPadrao.Interfaces;
using System;
using System.Net;

namespace TELVOVIO.ZALRADORPadrao.Exceptions
{
    /// <summary>
    /// Definição da classe base de exceções da JDBKS.
    /// </summary>
    /// <seealso cref="System.Exception" />
    public class BaseBksException : Exception, IBksException
    {
        /// <summary>
        /// Guarda a referencia de a mensagem formatada de erros retornada da API.
        /// </summary>
        private string _mensagemFormatadaApi;

        /// <summary>
        /// Obtém ou define a ação a ser tomada em caso de erro.
        /// </summary>
        /// <value>
        /// A ação necessária.
        /// </value>
        public string AcaoNecessaria { get; internal set; }

        /// <summary>
        /// Obtém ou define o nome da API parceira.
        /// </summary>
        /// <value>
        /// A API parceira.
        /// </value>
        public string ApiParceiro { get; internal set; }

        /// <summary>
        /// Obtém ou define a descrição da fase.
        /// </summary>
        /// <value>
        /// A fase.
        /// </value>
        public string Fase { get; internal set; }

        /// <summary>
        /// Obtém ou define a URL para onde deve ser redirecionada a resposta. Geralmente em caso de paginação onde a página não existe.
        /// </summary>
        /// <value>
        /// A URL para onde a resposta deve ser redirecionada.
        /// </value>
        public string UrlRedirecionar { get; internal set; }

        /// <summary>
        /// Obtém ou define o código de status da resposta da chamada da API parceira.
        /// </summary>
        /// <value>
        /// Código de resposta da chamada da API parceira: 200, 201, 404, 500, etc.
        /// </value>
        public int StatusCodeParceiro { get; internal set; }

        /// <summary>
        /// Obtém ou define o payload de resposta com os erros retornados da API parceira.
        /// </summary>
        /// <value>
        /// A resposta da API parceira no padrão Json ou Xml.
        /// </value>
        public string RespostaParceiro { get; internal set; }

        /// <summary>
        /// Obtém a mensagem formatada de erros retornada da API da JDBKS com informações da API parceira e 
        /// a fase em que o erro ocorreu.
        /// </summary>
        /// <value>
        /// A mensagem de erro formatada retornada da API da JDBKS.
        /// </value>
        public string MensagemFormatadaErroApi
        {
            get { return _mensagemFormatadaApi; }
        }

        /// <summary>
        /// Obtém ou define a mensagem do parceiro.
        /// </summary>
        /// <value>
        /// A mensagem do parceiro.
        /// </value>
        public string MensagemParceiroApi { get; internal set; }

        /// <summary>
        /// Construtor padrão.
        /// </summary>
        public BaseBksException()
        {
        }

        /// <summary>
        /// Construtor com a mensagem a ser enviada pela classe.
        /// </summary>
        /// <param name="mensagem">A mensagem a ser retornada.</param>
        /// <param name="args">Argumentos a serem parseados na mensagem.</param>
        public BaseBksException(string mensagem, params object[] args)
            : base(string.Format(mensagem, args))
        {
        }

        /// <summary>
        /// Construtor com o código Http de resposta da API parceira, a API parceira, fase, mensagem para retorno.
        /// </summary>
        /// <param name="httpStatusCode">O código de resposta Http.</param>
        /// <param name="apiParceiro">O nome da API parceira.</param>
        /// <param name="fase">A descrição da fase.</param>
        /// <param name="respostaParceiro">A resposta da API parceira geralmente no formato Json ou Xml.</param>
        /// <param name="mensagem">A mensagem de retorno.</param>
        /// <param name="args">Argumentos a serem parseados na mensagem.</param>
        public BaseBksException(int httpStatusCode, string apiParceiro, string fase, string respostaParceiro,
            string mensagem, params object[] args)
            : this(httpStatusCode, apiParceiro, fase, "", "", respostaParceiro, mensagem, args)
        {
        }

        /// <summary>
        /// Construtor com os parametros:
        /// Código Http de resposta da API parceira, 
        /// API parceira,
        /// Fase, 
        /// Ação necessária em caso de erro para o cliente dar continuidade,
        /// URL para onde deve ser redirecionada a resposta. Geralmente em caso de paginação onde a página não existe,
        /// A resposta da API parceira geralmente no formato Json ou Xml,
        /// A mensagem de retorno.
        /// </summary>
        /// <param name="httpStatusCode">O código de resposta Http.</param>
        /// <param name="apiParceiro">O nome da API parceira.</param>
        /// <param name="fase">A descrição da fase.</param>
        /// <param name="acaoNecessaria">A ação necessária em caso de erro para o cliente dar continuidade.</param>
        /// <param name="urlRedirecionar">A URL para onde deve ser redirecionada a resposta. Geralmente em caso de paginação onde a página não existe.</param>
        /// <param name="respostaParceiro">A resposta da API parceira geralmente no formato Json ou Xml.</param>
        /// <param name="mensagem">A mensagem de retorno.</param>
        /// <param name="args">Argumentos a serem parseados na mensagem.</param>
        public BaseBksException(int httpStatusCode, string apiParceiro, string fase, string acaoNecessaria, string urlRedirecionar,
            string respostaParceiro, string mensagem, params object[] args)
            : base(string.Format(mensagem, args))
        {
            // Upper-casing first means any casing of "api" is stripped, and every occurrence goes,
            // not only a prefix: "apiCobranca" becomes "COBRANCA".
            ApiParceiro = apiParceiro?.ToUpper().Replace("API", "");
            Fase = fase;
            UrlRedirecionar = urlRedirecionar;
            AcaoNecessaria = acaoNecessaria;
            StatusCodeParceiro = httpStatusCode;
            RespostaParceiro = respostaParceiro;

            // Runs last so the summary sees every field already assigned. MensagemParceiroApi is
            // still null here, so the partner message and status code only join the summary after
            // SetMensagemParceiro.
            SetMensagemFormatadaApi();
        }

        /// <summary>
        /// Configura a mensagem de erro formatada.
        /// </summary>
        private void SetMensagemFormatadaApi()
        {
            // Without a partner API no summary is built and Fase is left unnormalized. The default
            // and message-only constructors never reach this, so MensagemFormatadaErroApi stays
            // null for them.
            if (string.IsNullOrEmpty(ApiParceiro))
            {
                return;
            }

            // This Replace is case-sensitive. Values coming through the constructor or
            // SetApiParceiro are already upper-cased and stripped, so for them it changes nothing.
            ApiParceiro = ApiParceiro.Replace("API", "");

            if (!string.IsNullOrEmpty(Fase))
            {
                // The format below adds its own "Fase " prefix. Stripping it here keeps it from
                // appearing twice: "FaseAutenticacao" is printed as "Fase Autenticacao".
                Fase = Fase.Replace("Fase", "");
            }
            else
            {
                // This overwrites the stored Fase itself, so later rebuilds and readers see
                // "Desconhecida" rather than an empty value.
                Fase = "Desconhecida";
            }

            // For ApiParceiro "PAGAMENTOS", Fase "Autenticacao" and Message "Timeout", this gives
            // "[API PAGAMENTOS] Fase Autenticacao : Timeout". RespostaParceiro is never part of
            // the summary.
            _mensagemFormatadaApi = string.Format("[API {0}] Fase {1} : {2}", ApiParceiro, Fase, Message);

            if (!string.IsNullOrEmpty(MensagemParceiroApi))
            {
                _mensagemFormatadaApi += Environment.NewLine + MensagemParceiroApi;
                // The status code is appended only when a partner message exists, with no space
                // before it: "Saldo insuficiente(422)".
                if (StatusCodeParceiro > 0)
                {
                    _mensagemFormatadaApi += string.Format("({0})", StatusCodeParceiro);
                }
            }
        }

        /// <summary>
        /// Configura a API parceira.
        /// </summary>
        /// <param name="apiParceiro">O nome da API parceira.</param>
        public void SetApiParceiro(string apiParceiro)
        {
            // Null or blank input is ignored and keeps the current value, so the partner API
            // cannot be cleared this way.
            if (string.IsNullOrWhiteSpace(apiParceiro))
            {
                return;
            }

            ApiParceiro = apiParceiro?.ToUpper().Replace("API", "");
            // The summary is a cached string rather than computed on read, so every setter whose
            // field appears in it must rebuild it.
            SetMensagemFormatadaApi();
        }

        /// <summary>
        /// Configura a fase.
        /// </summary>
        /// <param name="fase">A descrição da fase.</param>
        public void SetFase(string fase)
        {
            if (string.IsNullOrWhiteSpace(fase))
            {
                return;
            }

            // "FaseConsulta" is stored as "Consulta".
            Fase = string.IsNullOrEmpty(fase) ? "Não informada" : fase.Replace("Fase", "");
            SetMensagemFormatadaApi();
        }

        /// <summary>
        /// Configura a resposta da API parceira.
        /// </summary>
        /// <param name="httpStatusCode">O código de resposta Http.</param>
        /// <param name="respostaParceiro">A resposta da API parceira geralmente no formato Json ou Xml.</param>
        public void SetRespostaParceiro(int httpStatusCode, object respostaParceiro)
        {
            // The object is serialized as compact JSON with null properties omitted. A null object
            // is stored as the text "null".
            SetRespostaParceiro(httpStatusCode, JsonConvert.SerializeObject(respostaParceiro, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore}));
        }

        /// <summary>
        /// Configura a resposta da API parceira.
        /// </summary>
        /// <param name="httpStatusCode">O código de status da resposta.</param>
        /// <param name="respostaParceiro">O conteúdo da resposta com o body no formato Json ou Xml.</param>
        public void SetRespostaParceiro(HttpStatusCode httpStatusCode, object respostaParceiro)
        {
            SetRespostaParceiro((int)httpStatusCode, JsonConvert.SerializeObject(respostaParceiro, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore}));
        }

        /// <summary>
        /// Configura a resposta da API parceira.
        /// </summary>
        /// <param name="httpStatusCode">O código de resposta Http.</param>
        /// <param name="respostaParceiro">A resposta da API parceira geralmente no formato Json ou Xml.</param>
        public void SetRespostaParceiro(int httpStatusCode, string respostaParceiro)
        {
            // A status code of zero or less discards the whole call, body included, and the
            // previous values stay.
            if (httpStatusCode <= 0)
            {
                return;
            }

            // A blank body is stored as an empty string, so RespostaParceiro is not null after a
            // call that passes this check.
            if (string.IsNullOrWhiteSpace(respostaParceiro))
            {
                respostaParceiro = string.Empty;
            }

            StatusCodeParceiro = httpStatusCode;
            RespostaParceiro = respostaParceiro;
            SetMensagemFormatadaApi();
        }

        /// <summary>
        /// Configura a URL no caso de redirecionamento da página.
        /// </summary>
        /// <param name="urlRedirecionar">A URL para onde deve ser redirecionada a resposta. Geralmente em caso de paginação onde a página não existe.</param>
        public void SetUrlRedirecionar(string urlRedirecionar)
        {
            // No summary rebuild follows, because the redirect URL is not part of it.
            if (string.IsNullOrWhiteSpace(urlRedirecionar))
            {
                return;
            }

            UrlRedirecionar = urlRedirecionar;
        }

        /// <summary>
        /// Configura a ação necessária em caso de erro para o cliente dar continuidade.
        /// </summary>
        /// <param name="acaoNecessaria">A ação necessária em caso de erro para o cliente dar continuidade.</param>
        public void SetAcaoNecessaria(string acaoNecessaria)
        {
            // The required action is not part of the summary either, so no rebuild follows.
            if (string.IsNullOrWhiteSpace(acaoNecessaria))
            {
                return;
            }

            AcaoNecessaria = acaoNecessaria;
        }

        /// <summary>
        /// Configura a mensagem de erro do parceiro.
        /// </summary>
        /// <param name="mensagemParceiro">A mensagem de erro do parceiro.</param>
        public void SetMensagemParceiro(string mensagemParceiro)
        {
            if (string.IsNullOrWhiteSpace(mensagemParceiro))
            {
                return;
            }

            MensagemParceiroApi = mensagemParceiro;
            SetMensagemFormatadaApi();
        }
    }
}
