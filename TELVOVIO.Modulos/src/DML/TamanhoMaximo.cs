/*
 * Holds fixed size limits as public constants, grouped in regions by screen section, with no
 * methods or instance state, so callers read them as TamanhoMaximo.NAME. Because they are const,
 * each value is copied into the calling code when that code is compiled. A change here therefore
 * reaches other assemblies only after they are rebuilt. Most entries are int; the last two are
 * byte.
 */
using System;

namespace TELVOVIO.Modulos.DML
{
    public class TamanhoMaximo
    {
        #region UCDadosPessoais
        /// <summary>
        /// Each constant stands alone and none is derived from another. Entries that share a value,
        /// such as the 35-character limits here and in later regions, must each be changed
        /// separately.
        /// </summary>
        public const int C_UCDADOSPESSOAIS_CPF_NUMERO = 14;
        public const int C_UCDADOSPESSOAIS_CNPJ_NUMERO = 18;
        public const int C_UCDADOSPESSOAIS_NOME = 35;
        public const int C_UCDADOSPESSOAIS_NATURALIDADE = 25;
        public const int C_RGIE_NUMERO = 15;
        public const int C_NR_CARTEIRA_PROF = 6;
        public const int C_NR_SERIE_CARTEIRA_PROF = 15;
        public const int C_CARGO = 100;
        /// <summary>
        /// C_CARGO and C_CARGO_20 carry different limits, 100 and 20, for similarly named fields,
        /// and changing one leaves the other as it is.
        /// </summary>
        public const int C_CARGO_20 = 20;
        public const int C_EMPRESA_NOME_35 = 35;
        public const int C_UCDADOSPESSOAIS_RGIE_ORGAOEMISSOR = 8;
        #endregion

        #region UCDadosResidenciaisPESSOAIS
        /// <summary>
        /// UCENDERECO
        /// </summary>
        public const int C_UCENDERECO_CEP = 9;
        public const int C_UCENDERECO_LOGRADOURO = 35;
        public const int C_UCENDERECO_NUMERO = 6;
        public const int C_UCENDERECO_COMPLEMENTO = 10;
        public const int C_UCENDERECO_BAIRRO = 25;
        
        public const int C_UCENDERECO_CIDADE = 40;
        /// <summary>
        /// UCFILIACAO
        /// </summary>
        public const int C_UCFILIACAO_NOME_PAI = 40;
        public const int C_UCFILIACAO_NOME_MAE = 40;

        /// <summary>
        /// TELEFONE UCTELEFONERESIDENCIAL
        /// </summary>
        public const int C_TELEFONES_DDD = 2;
        /// <summary>
        /// This phone-number limit of 20 is separate from C_TELEFONE_NUMERO, which is 9 in the
        /// commercial region, so the two sections can hold numbers of different lengths.
        /// </summary>
        public const int C_UCDADOSRESIDENCIAIS_TELEFONES_NUMERO = 20;
        public const int C_UCDADOSRESIDENCIAIS_RESIDENCIA_ATUAL_ANOS = 3;
        public const int C_UCDADOSRESIDENCIAIS_RESIDENCIA_ATUAL_MESES = 2;
        public const int C_UCDADOSRESIDENCIAIS_RESIDENCIA_ANTERIOR_ANOS = 4;
        public const int C_UCDADOSRESIDENCIAIS_RESIDENCIA_ANTERIOR_MESES = 2;
        #endregion

        #region UCDadosComerciaisPESSOAIS
        /// <summary>
        /// Same value as C_TELEFONES_DDD in the residential region, but a separate constant that
        /// has to be kept in step by hand.
        /// </summary>
        public const int C_UCDADOSCOMERCIAIS_TELEFONES_DDD = 2;
        public const int C_TELEFONE_NUMERO = 9;
        public const int C_TELEFONES_RAMAL = 5;
        public const int C_UCDADOSCOMERCIAIS_EMPRESA_NOME = 40;
        public const int C_UCDADOSCOMERCIAIS_PROFISSAO = 50;

        public const int C_UCDADOSCOMERCIAIS_CODIGO_BENEFICIARIO = 11;

        public const int C_UCDADOSCOMERCIAIS_ESPECIE_BENEFICIARIO = 2;

        public const int C_UCDADOSCOMERCIAIS_EMAIL = 50;
        #endregion

        #region UCREframeREFERENCIAPESSOAL
        public const int C_UCREFERENCIA_NOME = 35;
        public const int C_UCDADOSCOMERCIAIS_VALORRENDA = 15;
        #endregion

        #region CASO TENHA CONJUGE COADQUIRENTE
        public const int C_QTD_SOCIO_LENGTH = 2;
        #endregion


        #region UCDADOSBANCARIOSPESSOAIS
        
        public const int C_UCREFERENCIABANCARIA_COMPENSACAO = 3;

        public const int C_UCREFERENCIABANCARIA_BANCO_NUMERO = 3;
        public const int C_UCREFERENCIABANCARIA_AGENCIA_NUMERO = 4;
        public const int C_UCREFERENCIABANCARIA_AGENCIA_DIGITO = 2;
        public const int C_UCREFERENCIABANCARIA_CONTA_NUMERO = 18;
        public const int C_UCREFERENCIABANCARIA_CONTA_DIGITO = 2;
        public const int C_UCREFERENCIABANCARIA_POUPANCA = 20;
        #endregion


        #region UCCABECALHOESTEIRA
        public const int C_UCCABECALHOESTEIRA_NOME = 35;
        public const int C_UCCABECALHOESTEIRA_NRPROPOSTA = 9;
        public const int C_UCCABECALHOESTEIRA_SITUACAO = 32;
        #endregion

        #region UCLIBERACAO
        /// <summary>
        /// Tamanho do campo códigoBanco.
        /// </summary>
        public const int UCLIBERACAO_CDFIN = 3;
        public const int UCLIBERACAO_NOMEBENE = 40;
        #endregion

        /// <summary>
        /// Typed as byte, unlike the int limits above. In C#, arithmetic on a byte yields int, so a
        /// result assigned back to a byte needs a cast.
        /// </summary>
        public const byte NUMERO_MAXIMO_AVALISTAS = 4;

        /// <summary>
        /// Written with the System.Byte name, which is why this file imports System; it is the same
        /// type as the byte keyword above.
        /// </summary>
        public const Byte CARTAO_CREDITO = 21;
    }
}
