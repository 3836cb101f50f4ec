using TELVOVIO.ZALRADORAcesso.DML.Interfaces;

namespace TELVOVIO.ZALRADORAcesso.DML
{
    /// <summary>
    /// Parâmetro JSON de uma rotina; o JSON fica em Base64.
    /// </summary>
    public class ParametroJson : IParametroJson
    {
        public string NomeRotina { get; }
        public string Base64Json { get; }

        public ParametroJson(string pNomeRotina, string pBase64Json)
        {
            NomeRotina = pNomeRotina;
            Base64Json = pBase64Json;
        }
    }
}
