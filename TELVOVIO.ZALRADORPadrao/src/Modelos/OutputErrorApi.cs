/*
 * Holds an error reported by a partner API and converts it into a BaseBksException. ToBksException
 * passes Mensagem as the argument to a "{0}" template rather than as the template itself. It then
 * chains one Add call per partner field onto the created exception.
 */
using TELVOVIO.ZALRADORPadrao.Exceptions;
using TELVOVIO.ZALRADORPadrao.Interfaces;
using System;

namespace TELVOVIO.ZALRADORPadrao.Modelos
{
    [Serializable]
    public class OutputErrorApi : OutputErrorBase, IBksException
    {
        public string TipoExcecao { get; set; }
        public string ApiParceiro { get; set; }
        public string AcaoNecessaria { get; set; }
        public string Fase { get; set; }
        public string UrlRedirecionar { get; set; }
        /// <summary>
        /// Travels with RespostaParceiro: both go into a single AddRespostaParceiro call, so the
        /// code and the body stay together on the exception.
        /// </summary>
        public int StatusCodeParceiro { get; set; }
        public string RespostaParceiro { get; set; }
        public string MensagemFormatadaErroApi { get; set; }
        public string MensagemParceiroApi { get; set; }
    }

    public static class OutPutErrorApiExtensions
    {
        /// <summary>
        /// Copies only the listed fields. TipoExcecao, MensagemFormatadaErroApi, Detalhes and
        /// StackTrace are not carried over.
        /// </summary>
        public static BaseBksException ToBksException(this OutputErrorApi errorApi)
            => ExceptionFactory.Create<BaseBksException>("{0}", errorApi.Mensagem)
            .AddApiParceiro(errorApi.ApiParceiro)
            .AddFase(errorApi.Fase)
            .AddRespostaParceiro(errorApi.StatusCodeParceiro, errorApi.RespostaParceiro)
            .AddMensagemParceiro(errorApi.MensagemParceiroApi)
            .AddAcaoNecessaria(errorApi.AcaoNecessaria)
            .AddUrlRedirecionar(errorApi.UrlRedirecionar);
    }
}
