namespace TELVOVIO.Modulos.DML
{
    /// <summary>
    /// Configuração de um banco para a validação de agência e conta (BoValidaDadosBancarios).
    /// Tamanhos zerados indicam que o banco não tem regra de tamanho.
    /// </summary>
    public class Banco
    {
        public string Numero { get; set; }

        public int TamanhoMinAgen { get; set; }

        public int TamanhoMaxAgen { get; set; }

        public int TamanhoMinDvAgen { get; set; }

        public int TamanhoMaxDvAgen { get; set; }

        public int TamanhoMinConta { get; set; }

        public int TamanhoMaxConta { get; set; }

        public int TamanhoMinDvConta { get; set; }

        public int TamanhoMaxDvConta { get; set; }

        public bool ValidaDvCalcNum { get; set; }

        public bool AssumirDvCalcConta { get; set; }

        public bool AssumirDvCalcAgen { get; set; }
    }
}
