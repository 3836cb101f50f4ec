/*
 * A plain bag of eighteen settable string properties with no logic of its own; whoever fills it
 * decides how dates, times and durations are formatted.
 */
namespace TELVOVIO.Util
{
    /// <summary>
    /// Dados da sessão gravados por LogTracerException.GravarLogErro; Caminho é o diretório do log.
    /// </summary>
    public class ParametrosLogTracerException
    {
        public string NomeSistema { get; set; }
        public string IdSessao { get; set; }
        public string Usuario { get; set; }
        /// <summary>
        /// Login and request times and the elapsed durations are kept as text, so nothing here
        /// checks that they parse.
        /// </summary>
        public string DataLogin { get; set; }
        public string TempoLogado { get; set; }
        public string DataUltimoLogin { get; set; }
        public string DataUltimoReq { get; set; }
        public string TempoUltimoReq { get; set; }
        public string Navegador { get; set; }
        public string Ip { get; set; }
        public string Url { get; set; }
        public string Rotina { get; set; }
        public string Objeto { get; set; }
        public string VersaoProjeto { get; set; }
        public string SiglaCliente { get; set; }
        public string DataSistema { get; set; }
        public string OutrasInformacoes { get; set; }
        public string Caminho { get; set; }
    }
}
