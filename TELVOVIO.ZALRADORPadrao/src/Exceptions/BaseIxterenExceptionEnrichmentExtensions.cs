using System.Net;
using TELVOVIO.ZALRADORPadrao.Exceptions;
using TELVOVIO.ZALRADORPadrao.Modelos;
using Newtonsoft.Json;

namespace TELVOVIO.ZALRADORPadrao.Exceptions;

/// <summary>
/// Fluent setters that return the same exception instance, so calls can be chained before a throw.
/// </summary>
public static class BaseIxterenExceptionEnrichmentExtensions
{
    /// <summary>
    /// Adiciona a informação de <see cref="BaseBksException.ApiParceiro"/>
    /// à exception.
    /// </summary>
    /// <param name="exception">A exception a ser enriquecida.</param>
    /// <param name="apiParceiro">O nome da API parceira.</param>
    public static T AddApiParceiro<T>(this T exception, string apiParceiro) where T : BaseBksException
    {
        exception.SetApiParceiro(apiParceiro);
        return exception;
    }

    /// <summary>
    /// Adiciona a informação de <see cref="BaseBksException.Fase"/>
    /// à exception.
    /// </summary>
    /// <param name="exception">A exception a ser enriquecida.</param>
    /// <param name="fase">O nome do método que gerou a exception. Ex. 'Contratar'.</param>
    public static T AddFase<T>(this T exception, string fase) where T : BaseBksException
    {
        exception.SetFase(fase);
        return exception;
    }

    /// <summary>
    /// Adiciona a informação de <see cref="BaseBksException.RespostaParceiro"/>
    /// à exception.
    /// </summary>
    /// <param name="httpStatusCode">O status code retornado pela API parceira.</param>
    /// <param name="respostaParceiro">A resposta retornada pela API parceira.</param>
    public static T AddRespostaParceiro<T>(this T exception, int httpStatusCode, object respostaParceiro)
        where T : BaseBksException =>
        AddRespostaParceiro<T>(exception, httpStatusCode,
            JsonConvert.SerializeObject(respostaParceiro, Formatting.None,
                new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }));

    /// <summary>
    /// Adiciona a informação de <see cref="BaseBksException.RespostaParceiro"/>
    /// à exception.
    /// </summary>
    /// <param name="httpStatusCode">O status code retornado pela API parceira.</param>
    /// <param name="respostaParceiro">A resposta retornada pela API parceira.</param>
    public static T AddRespostaParceiro<T>(this T exception, HttpStatusCode httpStatusCode, object respostaParceiro)
        where T : BaseBksException =>
        AddRespostaParceiro<T>(exception, (int)httpStatusCode,
            JsonConvert.SerializeObject(respostaParceiro, Formatting.None,
                new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }));
    /// <summary>
    /// Adiciona a informação de <see cref="BaseBksException.RespostaParceiro"/>
    /// à exception.
    /// </summary>
    /// <param name="httpStatusCode">O status code retornado pela API parceira.</param>
    /// <param name="respostaParceiro">A resposta retornada pela API parceira.</param>
    public static T AddRespostaParceiro<T>(this T exception, int httpStatusCode, string respostaParceiro)
        where T : BaseBksException
    {
        // Stores the status code and response body together.
        exception.SetRespostaParceiro(httpStatusCode, respostaParceiro);
        return exception;
    }

    /// <summary>
    /// Adiciona a informação de <see cref="BaseBksException.MensagemParceiroApi"/>
    /// à exception.
    /// </summary>
    /// <param name="mensagemParceiro">
    /// A mensagem da resposta da API parceira.
    /// Ex. para o erro nos logs "contratar => 422 - { "code": 422, "message": "Erro de coeficiente.", "detail": "" }",
    /// o valor deve ser 'Erro de coeficiente.'.</param>
    public static T AddMensagemParceiro<T>(this T exception, string mensagemParceiro) where T : BaseBksException
    {
        exception.SetMensagemParceiro(mensagemParceiro);
        return exception;
    }

    /// <summary>
    /// Adiciona a informação de <see cref="BaseBksException.UrlRedirecionar"/>
    /// à exception.
    /// </summary>
    /// <param name="urlRedirecionar">A URL de redirecionamento</param>
    public static T AddUrlRedirecionar<T>(this T exception, string urlRedirecionar) where T : BaseBksException
    {
        exception.SetUrlRedirecionar(urlRedirecionar);
        return exception;
    }

    /// <summary>
    /// Adiciona a informação de <see cref="BaseBksException.AcaoNecessaria"/>
    /// à exception.
    /// </summary>
    /// <param name="acaoNecessaria">A necessidade de redirecionamento</param>
    public static T AddAcaoNecessaria<T>(this T exception, string acaoNecessaria) where T : BaseBksException
    {
        exception.SetAcaoNecessaria(acaoNecessaria);
        return exception;
    }


    /// <summary>
    /// Copies the exception's partner fields into a DTO; TipoExcecao holds the runtime type's short
    /// name, not the declared type.
    /// </summary>
    public static OutputErrorApi ToOutputErrorApi(this BaseBksException ixterenException) =>
        new()
        {
            AcaoNecessaria = ixterenException.AcaoNecessaria,
            ApiParceiro = ixterenException.ApiParceiro,
            Fase = ixterenException.Fase,
            Mensagem = ixterenException.Message,
            MensagemFormatadaErroApi = ixterenException.MensagemFormatadaErroApi,
            RespostaParceiro = ixterenException.RespostaParceiro,
            StackTrace = ixterenException.StackTrace,
            StatusCodeParceiro = ixterenException.StatusCodeParceiro,
            TipoExcecao = ixterenException.GetType().Name,
            UrlRedirecionar = ixterenException.UrlRedirecionar,
            MensagemParceiroApi = ixterenException.MensagemParceiroApi
        };
}
