using TELVOVIO.ZALRADORPadrao.Tipos;
using NLog.Targets;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace TELVOVIO.ZALRADORPadrao.Interfaces
{
    /// <summary>
    /// Registered through ITransient, so each resolution may yield a new instance.
    /// </summary>
    public interface ILogApiService : ITransient
    {
        /// <summary>
        /// Grava na LogFulfillment o LOG da API
        /// </summary>
        /// <param name="numeroProposta">Indica o valor da proposta</param>
        /// <param name="metodoAPI">Indica o tipo do método da API <see cref="MetodosAPI"/></param>
        /// <param name="loginUsuario">Indica o login do usuario que executou o Serviço</param>
        /// <param name="xml">Indica os dados do XML</param>
        void IncluirLogAPI(int numeroProposta, MetodosAPI metodoAPI, string loginUsuario, string xml);

        /// <summary>
        /// Grava na LogApiRequisicoes request / Req
        /// para googlar significa Requisição
        /// </summary>
        /// <param name="numeroProposta">Indica o valor da proposta</param>
        /// <param name="endPoint">Indica a rota que a aplicação JDBR enviou json para parseiro</param>
        /// <param name="method">Indica o tipo do método da API <see cref="MetodosAPI"/></param>
        /// <param name="loginUsuario">Indica o login do usuario que executou o Serviço</param>
        /// <param name="body">Indica os dados do json</param>
        int IncluirLogRequest(int numeroProposta, string endPoint, string method, string loginUsuario, string body);

        /// <summary>
        /// altera a LogApiRequisições response / Res
        /// para googlar significa Requisição
        /// </summary>
        /// <param name="idRequisicao">Indica o ID da Requisição</param>
        /// <param name="statusCode">Indica o Status Code da chamada</param>
        /// <param name="body">Indica os dados do json</param>
        void IncluirLogResponse(int idRequisicao, int statusCode, string body);

        /// <summary>
        /// Gerar o ID da Requisição para enviar ao parceiro
        /// </summary>
        /// <returns>Retorna o ID do Request</returns>
        int GerarIDRequest();

        /// <summary>
        /// Consulta o Log das APIs Externas
        /// </summary>
        /// <param name="dataInicio">Indica a data de inicio do periódo de pesquisa</param>
        /// <param name="dataFinal">Indica a data final do periódo de pesquisa</param>
        /// <param name="endPoint">Indica a rota que a aplicação JDBR enviou json para parseiro</param>
        /// <param name="numeroProposta">Indica o valor da proposta</param>
        /// <returns>Retorna dataset com <see cref="LogFulfillment"/></returns>
        DataSet ConsultarLogApiExterna(DateTime dataInicio, DateTime dataFinal, string endPoint, int numeroProposta);


        /// <summary>
        /// Grava na LogApiRequisicoes request / Req
        /// para googlar significa Requisição
        /// </summary>
        /// <param name="numeroProposta">Indica o valor da proposta</param>
        /// <param name="endPoint">Indica a rota que a aplicação JDBR enviou json para parseiro</param>
        /// <param name="body">Indica os dados do json</param>
        int IncluirLogWebHook(int numeroProposta, string endPoint, string body);


        /// <summary>
        /// Atualiza no LogApiWebHook o numero da proposta, pois durante o Parceiro enviar o json da cascata de propostas, é retornado o Objeto e lá dentro vai o número da proposta da JDBR
        /// atualizamos o Log nesteponto para gravar o numero da proposta da JDBR para rastrear melhor.
        /// </summary>
        /// <param name="idRequisicao">Identificador da Requisição no LogApiWebHookResponse</param>
        /// <param name="numeroProposta">Numero da Proposta da JDBR</param>
        void LogWebHookAlterarNroProposta(int idRequisicao, int numeroProposta);

        /// <summary>
        /// Consulta o webhook da proposta do LOGApiWebHook
        /// </summary>
        /// <param name="numeroProposta">Numero da Proposta</param>
        /// <returns></returns>
        DataSet ConsultarLogWebHookProposta(int numeroProposta);


        /// <summary>
        /// Consulta log do webhook com o id da requisição
        /// </summary>
        /// <param name="idRequisicao">Código da requisição</param>
        /// <returns>Retorna o modelo < see cref="ILogWebHookModel"/></returns>
        ILogWebHookModel ConsultarLogWebHookIDRequisicao(int idRequisicao);        

        /// <summary>
        /// Carregar as configurações do database target
        /// </summary>
        /// <param name="nomeTarget">Indica o nome do target</param>
        /// <returns>Retorna o target</returns>
        DatabaseTarget RetornaConfiguracoesDatabase(string nomeTarget);

        /// <summary>
        /// Atualiza os parametros de log no arquivo nlog.config
        /// </summary>
        /// <param name="pParametrosLog">Representa os parametros a serem configurados</param>
        [Obsolete("Usar AtualizarRegrasLog")]
        void AtualizarParametrosLog(List<Tuple<string, int>> pParametrosLog);

        /// <summary>
        /// Realiza a consulta do parametro LOG no arquivo nlog.config
        /// </summary>
        /// <returns>Retorna o parametro LOG atual</returns>
        [Obsolete("Usar ConsultarRegras")]
        List<Tuple<string, int>> ConsultarParametrosLog();


        /// <summary>
        /// Atualiza os parametros de log no arquivo nlog.config
        /// </summary>
        /// <param name="pRegrasLogApi">Representa os parametros a serem configurados</param>
        void AtualizarRegras(IEnumerable<IRegraLogApi> pRegrasLogApi);


        /// <summary>
        /// Realiza a consulta do parametro LOG no arquivo nlog.config
        /// </summary>
        /// <returns>Retorna o parametro LOG atual</returns>
        IEnumerable<IRegraLogApi> ConsultarRegras();
    }
}
