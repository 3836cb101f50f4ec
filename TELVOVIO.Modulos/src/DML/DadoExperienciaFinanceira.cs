using System;

namespace TELVOVIO.Modulos.DML
{
    /// <summary>
    /// One prior financing record of a client. Situacao is stored in the database as "A" or "Q".
    /// </summary>
    public class DadoExperienciaFinanceira
    {
        public DadoExperienciaFinanceira() { }

        public string CodigoCliente { get; set; }

        public int? IdExperiencia { get; set; }

        public string BancoFinanceira { get; set; }

        public SituacaoExperienciaFinanceira? Situacao { get; set; }

        public string QuitacaoMesAno { get; set; }

        public int? Prazo { get; set; }

        public int? NumeroParcelasPagas { get; set; }

        public string DescricaoBem { get; set; }

        public int? AnoModelo { get; set; }

        /// <summary>
        /// Converte o valor do banco de dados para o tipo de situação da experiência financeira
        /// </summary>
        public static SituacaoExperienciaFinanceira ConverterSituacaoExperienciaFinanceira(string pItem)
        {
            // Anything other than "A" or "Q", including null, is read as Quitado. An unknown code
            // is never rejected.
            switch (pItem)
            {
                case "A": return SituacaoExperienciaFinanceira.Ativo;
                case "Q": return SituacaoExperienciaFinanceira.Quitado;
                default:
                    return SituacaoExperienciaFinanceira.Quitado;
            }
        }

        /// <summary>
        /// Converter estatus do tipo de situação para banco de dados
        /// </summary>
        public static string ConverterSituacaoExperienciaFinanceira(SituacaoExperienciaFinanceira pItem)
        {
            // Every value other than Ativo is written as "Q". This matches the reverse conversion,
            // which reads unknown codes as Quitado.
            switch (pItem)
            {
                case SituacaoExperienciaFinanceira.Ativo: return "A";
                default:
                    return "Q";
            }
        }
    }
}
