/*
 * Translates operation-type codes between strings, integers and three enums through static switch
 * methods that share no state. Three overloads of RetornarTipoDeOperacaoProposta handle string to
 * enum, enum to int and int to enum. The last two mirror each other for 0 to 11, while the string
 * form also trims its input and accepts "12". ConverterTipoOperacaoPoliticaDespesa is a bare cast
 * in each direction, and ConverterTipoOperacao maps product codes to TipoOperacaoProduto and back.
 * Unmatched input never throws; it falls back to Emprestimo_Financiamento, NaoDefinido, 0 or "0".
 */
using System;

namespace TELVOVIO.Modulos.DML
{
   public  class TipoOperacao
    {
        /// <summary>
        /// Only the exact strings "1" to "12" are recognised after trimming, so forms such as "01"
        /// fall to the default. Example: " 3 " trims to "3" and returns Refinanciamento_Recompra.
        /// </summary>
        public static TipoDeOperacaoProposta RetornarTipoDeOperacaoProposta(string pTipo)
        {

            // Null is caught here before Trim is reached. A whitespace-only string passes this
            // test, trims to empty and gets the same value through the default branch.
            if (string.IsNullOrEmpty(pTipo))
            {
                return TipoDeOperacaoProposta.Emprestimo_Financiamento;
            }

            switch (pTipo.Trim())
            {
                case "1":
                    return TipoDeOperacaoProposta.Refinanciamento;
                case "2":
                    return TipoDeOperacaoProposta.Renegociacao;
                case "3":
                    return TipoDeOperacaoProposta.Refinanciamento_Recompra;
                case "4":
                    return TipoDeOperacaoProposta.Saldo_Remanescente_de_BNDU;
                case "5":
                    return TipoDeOperacaoProposta.Cartao;
                case "6":
                    return TipoDeOperacaoProposta.Operacao_Originada_Recompra;
                case "7":
                    return TipoDeOperacaoProposta.Emprestimo_Privado;
                case "8":
                    return TipoDeOperacaoProposta.Operacao_Originada_Liquidacao_Antecipada;
                case "9":
                    return TipoDeOperacaoProposta.Compra_Divida;
                case "10":
                    return TipoDeOperacaoProposta.Compra_Divida_Com_Liberacao;
                case "11":
                    return TipoDeOperacaoProposta.Venda_A_Vista;
                // Both "11" and "12" give Venda_A_Vista. So "12" converted to the enum and then to
                // int comes back as 11, and the integer overload below maps 12 to
                // Emprestimo_Financiamento.
                case "12":
                    return TipoDeOperacaoProposta.Venda_A_Vista;
                // Unknown codes, including "0", land on Emprestimo_Financiamento, which is also
                // what the integer overload gives for 0.
                default:
                    return TipoDeOperacaoProposta.Emprestimo_Financiamento;
            }
        }


        /// <summary>
        /// Inverse of the int overload below. Each of the twelve listed members returns the number
        /// that overload maps back to it, so converting enum to int to enum gives back the same
        /// member.
        /// </summary>
        public static int RetornarTipoDeOperacaoProposta(TipoDeOperacaoProposta pTipoOperacao)
        {


            switch (pTipoOperacao)
            {
                case TipoDeOperacaoProposta.Emprestimo_Financiamento:
                    return 0;
                case TipoDeOperacaoProposta.Refinanciamento:
                    return 1;
                case TipoDeOperacaoProposta.Renegociacao:
                    return 2;
                case TipoDeOperacaoProposta.Refinanciamento_Recompra:
                    return 3;
                case TipoDeOperacaoProposta.Saldo_Remanescente_de_BNDU:
                    return 4;
                case TipoDeOperacaoProposta.Cartao:
                    return 5;
                case TipoDeOperacaoProposta.Operacao_Originada_Recompra:
                    return 6;
                case TipoDeOperacaoProposta.Emprestimo_Privado:
                    return 7;
                case TipoDeOperacaoProposta.Operacao_Originada_Liquidacao_Antecipada:
                    return 8;
                case TipoDeOperacaoProposta.Compra_Divida:
                    return 9;
                case TipoDeOperacaoProposta.Compra_Divida_Com_Liberacao:
                    return 10;
                case TipoDeOperacaoProposta.Venda_A_Vista:
                    return 11;
                // Any other value, such as an integer cast to the enum that has no named member,
                // returns 0 and so reads back as Emprestimo_Financiamento.
                default:
                    return 0;

            }
        }

        /// <summary>
        /// Accepts 0 to 11. Negative numbers and anything above 11 fall to the default.
        /// </summary>
        public static TipoDeOperacaoProposta RetornarTipoDeOperacaoProposta(int pTipoDeOperacao)
        {





            switch (pTipoDeOperacao)
            {
                case 0:
                    return TipoDeOperacaoProposta.Emprestimo_Financiamento;
                case 1:
                    return TipoDeOperacaoProposta.Refinanciamento;
                case 2:
                    return TipoDeOperacaoProposta.Renegociacao;
                case 3:
                    return TipoDeOperacaoProposta.Refinanciamento_Recompra;
                case 4:
                    return TipoDeOperacaoProposta.Saldo_Remanescente_de_BNDU;
                case 5:
                    return TipoDeOperacaoProposta.Cartao;
                case 6:
                    return TipoDeOperacaoProposta.Operacao_Originada_Recompra;
                case 7:
                    return TipoDeOperacaoProposta.Emprestimo_Privado;
                case 8:
                    return TipoDeOperacaoProposta.Operacao_Originada_Liquidacao_Antecipada;
                case 9:
                    return TipoDeOperacaoProposta.Compra_Divida;
                case 10:
                    return TipoDeOperacaoProposta.Compra_Divida_Com_Liberacao;
                case 11:
                    return TipoDeOperacaoProposta.Venda_A_Vista;
                default:
                    return TipoDeOperacaoProposta.Emprestimo_Financiamento;
            }
        }


        /// <summary>
        /// A plain enum cast with no range check. C# lets an int with no named member through, so
        /// an unlisted number comes back as an unnamed enum value rather than an error.
        /// </summary>
        public static TipoDeOperacaoPoliticaDespesa ConverterTipoOperacaoPoliticaDespesa(int pTipoOperacao)
        {
            return (TipoDeOperacaoPoliticaDespesa)pTipoOperacao;
        }


        /// <summary>
        /// Reverse cast that returns the enum's numeric value, so converting int to enum to int
        /// gives back the original number.
        /// </summary>
        public static int ConverterTipoOperacaoPoliticaDespesa(TipoDeOperacaoPoliticaDespesa pTipoOperacao)
        {
            return (int)pTipoOperacao;
        }


        /// <summary>
        /// Matches the exact text with no trimming, so " 21" gives NaoDefinido, unlike the proposal
        /// overload. A null string matches no case and reaches default without throwing.
        /// </summary>
        public static DML.TipoOperacaoProduto ConverterTipoOperacao(string pTipo)
        {
            switch (pTipo)
            {
                case "1":
                    return TipoOperacaoProduto.Consignado;
                case "31":
                    return TipoOperacaoProduto.EmprestimoCP;
                case "21":         
                    return TipoOperacaoProduto.FinanciamentoVeiculos;
                case "23":
                    return TipoOperacaoProduto.Reimplante;
                case "24":
                    return TipoOperacaoProduto.Revisional;                    
                case "41":         
                    return TipoOperacaoProduto.FinanciamentoBensDiversosLojista;
                case "32":         
                    return TipoOperacaoProduto.RenegociacaoCP;
                case "22":         
                    return TipoOperacaoProduto.RenegociacaoVeiculos;
                case "42":         
                    return TipoOperacaoProduto.RenegociacaoBensDiversosLojista;
                case "91":         
                    return TipoOperacaoProduto.ProrrogacaoVencimento;
                case "51":         
                    return TipoOperacaoProduto.LeasingFinanceiro;
                case "52":         
                    return TipoOperacaoProduto.LeasingOperacional;
                case "53":         
                    return TipoOperacaoProduto.LeaseBack;
                case "54":         
                    return TipoOperacaoProduto.ReArrendamento;
                case "55":         
                    return TipoOperacaoProduto.RenegociacaoLeasing;
                case "56":         
                    return TipoOperacaoProduto.Acordos;
                case "61":         
                    return TipoOperacaoProduto.EmprestimoVendor;
                case "62":         
                    return TipoOperacaoProduto.RenegociacaoVendor;
                case "71":         
                    return TipoOperacaoProduto.EmprestimoDesconto;
                case "81":         
                    return TipoOperacaoProduto.CessaoRecebiveis;
                default:
                    return TipoOperacaoProduto.NaoDefinido;
            }
        }  

        /// <summary>
        /// Inverse of the string overload. Each of the twenty listed product members returns the
        /// code that overload maps back to it; for example, RenegociacaoVeiculos gives "22" and
        /// "22" gives RenegociacaoVeiculos.
        /// </summary>
        public static string ConverterTipoOperacao(TipoOperacaoProduto pTipo)
        {              
            switch (pTipo)
            {             
                case TipoOperacaoProduto.Consignado:   
                    return "1";
                case TipoOperacaoProduto.EmprestimoCP:
                    return "31";
                case TipoOperacaoProduto.FinanciamentoVeiculos:   
                    return "21";
                case TipoOperacaoProduto.FinanciamentoBensDiversosLojista:   
                    return "41";
                case TipoOperacaoProduto.RenegociacaoCP:   
                    return "32";
                case TipoOperacaoProduto.RenegociacaoVeiculos:   
                    return "22";
                case TipoOperacaoProduto.RenegociacaoBensDiversosLojista: 
                    return "42";
                case TipoOperacaoProduto.ProrrogacaoVencimento:   
                    return "91";
                case TipoOperacaoProduto.LeasingFinanceiro: 
                    return "51";
                case TipoOperacaoProduto.LeasingOperacional:   
                    return "52";
                case TipoOperacaoProduto.LeaseBack:
                    return "53";
                case TipoOperacaoProduto.ReArrendamento:  
                    return "54";
                case TipoOperacaoProduto.RenegociacaoLeasing: 
                    return "55";
                case TipoOperacaoProduto.Acordos:             
                    return "56";
                case TipoOperacaoProduto.EmprestimoVendor:    
                    return "61";
                case TipoOperacaoProduto.RenegociacaoVendor:  
                    return "62";
                case TipoOperacaoProduto.EmprestimoDesconto:  
                    return "71";
                case TipoOperacaoProduto.CessaoRecebiveis:
                    return "81";
                case TipoOperacaoProduto.Reimplante:
                    return "23";
                case TipoOperacaoProduto.Revisional:
                    return "24";

                // NaoDefinido and any unnamed value give "0". The string overload has no case for
                // "0", so it turns it back into NaoDefinido.
                default:                                      
                    return "0";                               
            }

        }  
    }


}
