using TELVOVIO.Modulos.Modulos.DML.Interfaces;

namespace TELVOVIO.Modulos.DML
{
    /// <summary>
    /// Parâmetro de uma rotina, trocado em listas entre a aplicação web, o utilitário SQL e o acesso.
    /// </summary>
    public class ParametrosRotina : IParametroRotina
    {
        public string NomeRotina { get; set; }

        public int Sequencial { get; set; }

        public string NomeParametro { get; set; }

        public string DescricaoParametro { get; set; }

        public string ConteudoParametro { get; set; }
    }
}
