/*
 * Holds one asset record of a client and converts its asset type to and from the single-character
 * code used in the database.
 */
using System;

namespace TELVOVIO.Modulos.DML
{
    public class DadoPatrimonial
    {
        public DadoPatrimonial() { }

        public string CodigoCliente { get; set; }

        public int? IdPatrimonio { get; set; }

        public TipoDePatrimonio? TipoPatrimonio { get; set; }

        public string Descricao { get; set; }

        public string Cidade { get; set; }

        public string Uf { get; set; }

        /// <summary>
        /// Converter tipo de patrimonio para o banco da dados
        /// </summary>
        public static string ConverterTipoDePatrimonio(TipoDePatrimonio pTipo)
        {
            // Any value other than Veiculos or MaquinasEqtos, including Imoveis, maps to "1".
            switch (pTipo)
            {
                case TipoDePatrimonio.Veiculos:
                    return "2";
                case TipoDePatrimonio.MaquinasEqtos:
                    return "3";
                default:
                    return "1";

            }
        }

        /// <summary>
        /// Converter tipo de banco de dados para tipo de patrimonio
        /// </summary>
        public static TipoDePatrimonio ConverterTipoDePatrimonio(string pTipo)
        {
            // Null, empty or unknown codes fall back to Imoveis, so "1" and "9" both read back as
            // Imoveis. A round trip through both converters keeps each of the three types.
            switch (pTipo)
            {
                case "2":
                    return TipoDePatrimonio.Veiculos;
                case "3":
                    return TipoDePatrimonio.MaquinasEqtos;
                default:
                    return TipoDePatrimonio.Imoveis;

            }
        }
    }
}
