namespace TELVOVIO.Modulos.DML
{
    public class Generico
    {
        /// <summary>
        /// Exact, case-sensitive match: "c", " C" or null give NaoDefinido.
        /// </summary>
        public static TipoSimplesComposto ConverterTipoSimplesComposto(string tipo)
        {
            switch (tipo)
            {
                case "C": return TipoSimplesComposto.Composto;
                case "S": return TipoSimplesComposto.Simples;
                default: return TipoSimplesComposto.NaoDefinido;
            }
        }

        /// <summary>
        /// Unlisted values, NaoDefinido included, become an empty string, which the string overload
        /// maps back to NaoDefinido.
        /// </summary>
        public static string ConverterTipoSimplesComposto(TipoSimplesComposto tipo)
        {
            switch (tipo)
            {
                case TipoSimplesComposto.Simples: return "S";
                case TipoSimplesComposto.Composto: return "C";
                default: return "";
            }
        }

        /// <summary>
        /// Each code must pair with the reverse overload below; unknown, lower-case or null input
        /// gives NaoDefinido.
        /// </summary>
        public static TiposTAC ConverterTipoTAC(string tipo)
        {
            switch (tipo)
            {
                // "P - Percentual; V - Valor; T - Por Tabela de Relacionamento; D - Digitada no Cadastro; F - Fator; X - Por Tabela de Financiamento; A - Faixa de Valores"
                case "P": return TiposTAC.Percentual;
                case "V": return TiposTAC.Valor;
                case "T": return TiposTAC.PorTabelaRelacionamento;
                case "D": return TiposTAC.DigitadaNoCadastro;
                case "F": return TiposTAC.Fator;
                case "X": return TiposTAC.PorTabelaFinanciamento;
                case "A": return TiposTAC.FaixaValores;
                // "M" is not in the code list above, yet it pairs with FaixaValoresSimples in both
                // directions.
                case "M": return TiposTAC.FaixaValoresSimples;
                default: return TiposTAC.NaoDefinido;
            }
        }

        public static string ConverterTipoTAC(TiposTAC tipo)
        {
            switch (tipo)
            {
                // "P - Percentual; V - Valor; T - Por Tabela de Relacionamento; D - Digitada no Cadastro; F - Fator; X - Por Tabela de Financiamento; A - Faixa de Valores"
                case TiposTAC.Percentual: return "P";
                case TiposTAC.Valor: return "V";
                case TiposTAC.PorTabelaRelacionamento: return "T";
                case TiposTAC.DigitadaNoCadastro: return "D";
                case TiposTAC.Fator: return "F";
                case TiposTAC.PorTabelaFinanciamento: return "X";
                case TiposTAC.FaixaValores: return "A";
                case TiposTAC.FaixaValoresSimples: return "M";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Only 1 to 9 are cast straight to the enum, so each number must equal its member's value;
        /// 0, negatives and anything above 9 give NaoDefinido.
        /// </summary>
        public static TiposAlcada ConverterTiposAlcada(int pTipo)
        {
            if (pTipo <= 0 || pTipo > 9)
            {
                return TiposAlcada.NaoDefinido;
            }
            return (TiposAlcada)pTipo;
        }
    }
}
