using TELVOVIO.Modulos.DML;
using System;

namespace TELVOVIO.ZALRADORPadrao.Interfaces
{
    /// <summary>
    /// métodos para pesquisar na LogApiWebHook
    /// </summary>
    public interface ILogWebHookService
    {
        /// <summary>
        /// Gera um log no BD relativo ao endpoint e json passado
        /// </summary>
        /// <param name="pEndPoint">Indica o endpoint</param>
        /// <param name="pJson">Indica o json</param>
        /// <returns>Retorna o id da requisiçao</returns>
        Nullable<int> Incluir(string pEndPoint, string pJson, int pNumeroProposta = 0);

        /// <summary>
        /// Gera um log no BD relativo ao endpoint e o objeto passado serializado em json
        /// </summary>
        /// <param name="pEndPoint">Indica o endpoint</param>
        /// <param name="pObjecto">Indica o objeto genérico T</param>
        /// <returns>Retorna o id da requisição</returns>
        Nullable<int> Incluir<T>(string pEndPoint, T pObjecto, int pNumeroProposta = 0);

        /// <summary>
        /// atualiza um registro no BD com o numero da prorposta recebida pelo webhook
        /// </summary>
        /// <param name="pIDRequisicao">Indica o id da requisição</param>
        /// <param name="pNumeroProposta">indica o numero da proposta</param>
        void AtualizarNroProposta(Nullable<int> pIDRequisicao, int pNumeroProposta);

        /// <summary>
        /// Abstrai o processo de gravar a requisição bruta, parsear o JSON em algo e atualizar com o número da proposta
        /// Facilita o uso na Azure, onde deseja-se algo robusto com um log mais claro possível.
        /// </summary>
        /// <param name="pTipoSistema">indica qual sistema vai ser gravado no LOG</param>
        /// <param name="pEndPoint">Indica o endpoint da chamada externa</param>
        /// <param name="pJson">indica o json recebido</param>
        /// <param name="pIdExternoProposta">Indica o ID externo da proposta</param>
        /// <param name="pNumeroProposta">indica o numero da proposta gerada</param>
        /// <returns></returns>
        int GravarWebhook(TiposSistema pTipoSistema, string pEndPoint, string pJson, string pIdExternoProposta, out int pNumeroProposta);
    }
}
