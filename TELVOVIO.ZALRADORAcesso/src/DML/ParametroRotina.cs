using TELVOVIO.ZALRADORAcesso.DML.Interfaces;

namespace TELVOVIO.ZALRADORAcesso.DML
{
    /// <summary>
    /// Parâmetro de uma rotina gravado na base de acesso.
    /// </summary>
    public class ParametroRotina : IParametroRotina
    {
        public string NomeRotina { get; set; }
        public int NumeroSequencial { get; set; }
        public string NomeParametro { get; set; }
        public string DescricaoParametro { get; set; }
        public string Conteudo { get; set; }
    }
}
