using System;

namespace TELVOVIO.ZALRADORPadrao.Interfaces
{
    /// <summary>
    /// Contrato para Exception da API
    /// </summary>
    public interface IBksException
    {
        /// <summary>
        /// Nome do Parceiro da chamada.
        /// </summary>
        string ApiParceiro { get; }

        /// <summary>
        /// Qual ação necessária para resolver o problema
        /// ex: refazer login, redirecionar cliente para outra tela ou url na etapa seguinte.
        /// </summary>
        string AcaoNecessaria { get; }

        /// <summary>
        /// Etapa da proposta que executaou a chamada automatica.
        /// Esta etapa.
        /// </summary>
        string Fase { get; }

        /// <summary>
        /// Redirecionar o fluxo da proposta para essa URL.
        /// </summary>
        string UrlRedirecionar { get; }

        /// <summary>
        /// HttpStatus retornado pela chamada do servidor.
        /// </summary>
        int StatusCodeParceiro { get; }

        /// <summary>
        /// Código de qual processo que falhou, para criar uma proposta no ZALRADOR por exemplo.
        /// </summary>
        string RespostaParceiro { get; }

        /// <summary>
        /// Combinação de TODOS os campos armazenados na excessão.
        /// </summary>
        string MensagemFormatadaErroApi { get; }

        /// <summary>
        /// Mensagem especifica retornada pelo servidor.
        /// Se o servidor não informar nenhuma mensagem, ai modificamos para a Mensagem Padrão.
        /// </summary>
        string MensagemParceiroApi { get; }
    }
}
