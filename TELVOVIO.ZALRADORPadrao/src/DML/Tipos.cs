using TELVOVIO.Util.Tipos;
using System;
using System.ComponentModel;

namespace TELVOVIO.ZALRADORPadrao.DML
{
    /// <summary>
    /// Category enums with converters. Text codes come from DefaultValue and display text from
    /// Description.
    /// </summary>
    public class Tipos
    {
        #region TipoPessoa
        public enum TipoPessoa
        {
            /// <summary>
            /// Its DefaultValue is empty, so this is the value an empty code maps to when the
            /// lookup matches it.
            /// </summary>
            [Description("Não Definido")]
            [DefaultValue("")]
            NaoDefinido = 0,
            [Description("Física")]
            [DefaultValue("F")]
            Fisica = 1,
            [Description("Jurídica")]
            [DefaultValue("J")]
            Juridica = 2
        };

        /// <summary>
        /// Converter as descrições para enum
        /// </summary>
        /// <param name="pTipo"></param>
        /// <returns></returns>
        public static TipoPessoa ConverterTipoPessoa(string pTipo)
        {
            // Any lookup failure, including a null or unknown code, falls back to NaoDefinido.
            try
            {
                return StringExtensions.GetEnumValueFromDefaultValue<TipoPessoa>(pTipo);
            }
            catch
            {
                return TipoPessoa.NaoDefinido;
            }
        }

        /// <summary>
        /// Converter a descrição para string
        /// </summary>
        /// <param name="pTipo"></param>
        /// <returns></returns>
        public static string ConverterTipoPessoa(TipoPessoa pTipo)
        {
            return pTipo.ToDefaultValue();
        }
        #endregion

        #region TipoEndereco
        /// <summary>
        /// Has no zero member, so default(TipoEndereco) is not a named value.
        /// </summary>
        public enum TipoEndereco
        {
            [Description("Residencial")]
            Residencial = 1,
            [Description("Comercial")]
            Comercial = 2,
            [Description("Cobranca")]
            Cobranca = 3
        };

        /// <summary>
        /// Converter o inteiro para enum
        /// </summary>
        /// <param name="pTipoEndereco"></param>
        /// <returns></returns>
        public static TipoEndereco ConverterTipoEndereco(int pTipoEndereco)
        {
            // Casting an int to an enum never throws, so this catch is never reached and
            // out-of-range numbers pass through unchanged.
            try
            {
                return (TipoEndereco)pTipoEndereco;
            }
            catch
            {
                return TipoEndereco.Residencial;
            }
        }

        /// <summary>
        /// Converter o enum para inteiro
        /// </summary>
        /// <param name="pTipoEndereco"></param>
        /// <returns></returns>
        public static int ConverterTipoEndereco(TipoEndereco pTipoEndereco)
        {
            return (int)pTipoEndereco;
        }

        /// <summary>
        /// Seleciona o valor amigável do TipoEndereco
        /// </summary>
        /// <param name="pTipoEndereco"></param>
        /// <returns></returns>
        public static string ConverterTextoTipoEndereco(TipoEndereco pTipoEndereco)
        {
            return pTipoEndereco.ToDescription();
        }

        /// <summary>
        /// Seleciona o valor amigável do TipoEndereco
        /// </summary>
        /// <param name="pTipoEndereco"></param>
        /// <returns></returns>
        public static TipoEndereco ConverterTextoTipoEndereco(string pTipoEndereco)
        {
            // The text is the Description (see the overload above); failures fall back to Residencial.
            try
            {
                return StringExtensions.GetEnumValueFromDescription<TipoEndereco>(pTipoEndereco);

            }
            catch
            {
                return TipoEndereco.Residencial;
            }
        }
        #endregion

        #region TipoTelefone
        /// <summary>
        /// DefaultValue matches the member name, so text codes are the names themselves, e.g.
        /// "Celular".
        /// </summary>
        public enum TipoTelefone
        {
            [Description("Residencial")]
            [DefaultValue("Residencial")]
            Residencial = 1,
            [Description("Comercial")]
            [DefaultValue("Comercial")]
            Comercial = 2,
            [Description("Celular")]
            [DefaultValue("Celular")]
            Celular = 3,
            [Description("Recado")]
            [DefaultValue("Recado")]
            Recado = 4,
            [Description("Referencia")]
            [DefaultValue("Referencia")]
            Referencia = 5
        };

        /// <summary>
        /// Converter o inteiro para enum
        /// </summary>
        /// <param name="pTipoTelefone"></param>
        /// <returns></returns>
        public static TipoTelefone ConverterTipoTelefone(int pTipoTelefone)
        {
            // The cast never throws; numbers outside 1 to 5 come back as unnamed values, not
            // Residencial.
            try
            {
                return (TipoTelefone)pTipoTelefone;
            }
            catch
            {
                return TipoTelefone.Residencial;
            }
        }

        /// <summary>
        /// Converter o enum para inteiro
        /// </summary>
        /// <param name="pTipoTelefone"></param>
        /// <returns></returns>
        public static int ConverterTipoTelefone(TipoTelefone pTipoTelefone)
        {
            return (int)pTipoTelefone;
        }

        /// <summary>
        /// Seleciona o valor amigável do TipoTelefone
        /// </summary>
        /// <param name="pTipoTelefone"></param>
        /// <returns></returns>
        public static string ConverterTextoTipoTelefone(TipoTelefone pTipoTelefone)
        {
            return pTipoTelefone.ToDescription();
        }

        /// <summary>
        /// Seleciona o valor amigável do TipoTelefone
        /// </summary>
        /// <param name="pTipoTelefone"></param>
        /// <returns></returns>
        public static TipoTelefone ConverterTextoTipoTelefone(string pTipoTelefone)
        {
            try
            {
                return StringExtensions.GetEnumValueFromDefaultValue<TipoTelefone>(pTipoTelefone);
            }
            catch
            {
                return TipoTelefone.Residencial;
            }
        }
        #endregion

        #region TipoOperadora
        /// <summary>
        /// Outros is 0, so default(TipoOperadora) and any failed text lookup give Outros.
        /// </summary>
        public enum TipoOperadora
        {
            [Description("Outros")]
            Outros = 0,
            [Description("Claro")]
            Claro = 1,
            [Description("Vivo")]
            Vivo = 2,
            [Description("TIM")]
            TIM = 3,
            [Description("OI")]
            Oi = 4,
            [Description("Nextel")]
            Nextel = 5,
        };

        /// <summary>
        /// Converter o inteiro para enum
        /// </summary>
        /// <param name="pTipoOperadora"></param>
        /// <returns></returns>
        public static TipoOperadora ConverterTipoOperadora(int pTipoOperadora)
        {
            // The cast does not throw, so unknown numbers pass through instead of becoming Outros.
            try
            {
                return (TipoOperadora)pTipoOperadora;
            }
            catch
            {
                return TipoOperadora.Outros;
            }
        }

        /// <summary>
        /// Converter o enum para inteiro
        /// </summary>
        /// <param name="pTipoOperadora"></param>
        /// <returns></returns>
        public static int ConverterTipoOperadora(TipoOperadora pTipoOperadora)
        {
            return (int)pTipoOperadora;
        }

        /// <summary>
        /// Seleciona o valor amigável do TipoOperadora
        /// </summary>
        /// <param name="pTipoOperadora"></param>
        /// <returns></returns>
        public static string ConverterTextoTipoOperadora(TipoOperadora pTipoOperadora)
        {
            return pTipoOperadora.ToDescription();
        }

        /// <summary>
        /// Seleciona o valor amigável do TipoOperadora
        /// </summary>
        /// <param name="pTipoOperadora"></param>
        /// <returns></returns>
        public static TipoOperadora ConverterTextoTipoOperadora(string pTipoOperadora)
        {
            try
            {
                return StringExtensions.GetEnumValueFromDescription<TipoOperadora>(pTipoOperadora);
            }
            catch
            {
                return TipoOperadora.Outros;
            }
        }
        #endregion

        #region EstadoCivil
        /// <summary>
        /// NaoDefinido is 0 and is the default value, while the fallback below returns Solteiro.
        /// </summary>
        public enum EstadoCivil
        {
            [Description("Não definido")]
            NaoDefinido = 0,
            [Description("Casado")]
            Casado = 1,
            [Description("Solteiro")]
            Solteiro = 2,
            [Description("Divorciado")]
            Divorciado = 3,
            [Description("Viúvo")]
            Viuvo = 4,
            [Description("Desquitado")]
            Desquitado = 5,
            [Description("Companheiro")]
            Companheiro = 6
        };

        /// <summary>
        /// Converter o inteiro para enum
        /// </summary>
        /// <param name="pEstadoCivil"></param>
        /// <returns></returns>
        public static EstadoCivil ConverterEstadoCivil(int pEstadoCivil)
        {
            // The cast does not throw; this catch does not turn unknown numbers into Solteiro.
            try
            {
                return (EstadoCivil)pEstadoCivil;
            }
            catch
            {
                return EstadoCivil.Solteiro;
            }
        }

        /// <summary>
        /// Converter o enum para inteiro
        /// </summary>
        /// <param name="pEstadoCivil"></param>
        /// <returns></returns>
        public static int ConverterEstadoCivil(EstadoCivil pEstadoCivil)
        {
            return (int)pEstadoCivil;
        }
        #endregion

        #region TipoResidencia
        /// <summary>
        /// Outros is 0 and has an empty description, so the text shown for the default value is
        /// empty.
        /// </summary>
        public enum TipoResidencia
        {
            [Description("Própria")]
            Propria = 1,
            [Description("Alugada")]
            Alugada = 2,
            [Description("De Familiares")]
            De_Familiares = 3,
            [Description("Da Empresa")]
            Da_Empresa = 4,
            [Description("Financiada")]
            Financiada = 5,
            [Description("Hotel")]
            Hotel = 6,
            [Description("")]
            Outros = 0,
        };

        /// <summary>
        /// Converter o inteiro para enum
        /// </summary>
        /// <param name="pTipoResidencia"></param>
        /// <returns></returns>
        public static TipoResidencia ConverterTipoResidencia(int pTipoResidencia)
        {
            try
            {
                return (TipoResidencia)pTipoResidencia;
            }
            catch
            {
                return TipoResidencia.Outros;
            }
        }

        /// <summary>
        /// Converter o enum para inteiro
        /// </summary>
        /// <param name="pTipoResidencia"></param>
        /// <returns></returns>
        public static int ConverterTipoResidencia(TipoResidencia pTipoResidencia)
        {
            // An enum-to-int cast cannot throw, so this always returns the underlying number.
            try
            {
                return (int)pTipoResidencia;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Converter a descrição para string
        /// </summary>
        /// <param name="pTipoResidencia"></param>
        /// <returns></returns>
        public static string ConverterDescricaoTipoResidencia(TipoResidencia pTipoResidencia)
        {
            return pTipoResidencia.ToDescription();
        }
        #endregion

        #region TipoInstalacao
        /// <summary>
        /// No zero member; default(TipoInstalacao) is an unnamed value.
        /// </summary>
        public enum TipoInstalacao
        {
            [Description("Industrial")]
            Industrial = 1,
            [Description("Comercial")]
            Comercial = 2,
            [Description("Residencial")]
            Residencial = 3,
            [Description("Outros")]
            Outros = 4
        };

        /// <summary>
        /// Converter o inteiro para enum
        /// </summary>
        /// <param name="pTipoInstalacao"></param>
        /// <returns></returns>
        public static TipoInstalacao ConverterTipoInstalacao(int pTipoInstalacao)
        {
            try
            {
                return (TipoInstalacao)pTipoInstalacao;
            }
            catch
            {
                return TipoInstalacao.Outros;
            }
        }

        /// <summary>
        /// Converter o enum para inteiro
        /// </summary>
        /// <param name="pTipoInstalacao"></param>
        /// <returns></returns>
        public static int ConverterTipoInstalacao(TipoInstalacao pTipoInstalacao)
        {
            return (int)pTipoInstalacao;
        }
        #endregion

        #region Sexo
        /// <summary>
        /// The numbers start at -1, so default(Sexo) is Masculino, not NaoDefinido.
        /// </summary>
        public enum Sexo
        {
            [Description("Não definido")]
            [DefaultValue("N")]
            NaoDefinido = -1,
            [Description("Masculino")]
            [DefaultValue("M")]
            Masculino = 0,
            [Description("Feminino")]
            [DefaultValue("F")]
            Feminino = 1,
        };

        /// <summary>
        /// Converter as descrições para enum
        /// </summary>
        /// <param name="pSexo"></param>
        /// <returns></returns>
        public static Sexo ConverterSexo(string pSexo)
        {
            // A null or unknown code falls back to NaoDefinido.
            try
            {
                return StringExtensions.GetEnumValueFromDefaultValue<Sexo>(pSexo);
            }
            catch
            {
                return Sexo.NaoDefinido;
            }
        }

        /// <summary>
        /// Converter a descrição para string
        /// </summary>
        /// <param name="pSexo"></param>
        /// <returns></returns>
        public static string ConverterSexo(Sexo pSexo)
        {
            return pSexo.ToDefaultValue();
        }
        #endregion

        #region TipoConta
        /// <summary>
        /// The DefaultValue codes follow the numbers, except for ContaInvestimento.
        /// </summary>
        public enum TipoConta
        {
            [Description("")]
            [DefaultValue("0")]
            NaoDefinido = 0,
            [Description("CC Individual")]
            [DefaultValue("1")]
            CCIndividual = 1,
            [Description("CP Individual")]
            [DefaultValue("2")]
            CPIndividual = 2,
            [Description("Conta Salário")]
            [DefaultValue("3")]
            ContaSalario = 3,
            [Description("Conta Conjunta")]
            [DefaultValue("4")]
            CCConjunta = 4,
            [Description("CP Conjunta")]
            [DefaultValue("5")]
            CPConjunta = 5,
            /// <summary>
            /// Shares code "5" with CPConjunta, so a lookup by "5" can return only one of the two,
            /// and ContaInvestimento converts to "5".
            /// </summary>
            [Description("Conta Investimento")]
            [DefaultValue("5")]
            ContaInvestimento = 6
        };

        /// <summary>
        /// Converter o inteiro para enum
        /// </summary>
        /// <param name="pTipoConta"></param>
        /// <returns></returns>
        public static TipoConta ConverterTipoConta(int pTipoConta)
        {
            // The cast does not throw, so unknown numbers pass through and do not become
            // CCIndividual.
            try
            {
                return (TipoConta)pTipoConta;
            }
            catch
            {
                return TipoConta.CCIndividual;
            }
        }

        /// <summary>
        /// Converter o enum para inteiro
        /// </summary>
        /// <param name="pTipoConta"></param>
        /// <returns></returns>
        public static int ConverterTipoConta(TipoConta pTipoConta)
        {
            return (int)pTipoConta;
        }

        /// <summary>
        /// Converter a descrição para string
        /// </summary>
        /// <param name="pTipoConta"></param>
        /// <returns></returns>
        [Obsolete("Utilizar .ToDescription(); => TiposCartao.TipoConta.CCIndividual.ToDescription();")]
        public static string ConverterDescricaoTipoConta(TipoConta pTipoConta)
        {
            return pTipoConta.ToDescription();
        }
        #endregion

        #region TipoBeneficiarioProposta
        /// <summary>
        /// Loja is 0, so the default value and the fallback are the same.
        /// </summary>
        public enum TipoBeneficiarioProposta
        {
            [Description("Loja")]
            [DefaultValue("L")]
            Loja = 0,
            [Description("Terceiro")]
            [DefaultValue("T")]
            Terceiro = 1,
            [Description("Cliente")]
            [DefaultValue("C")]
            Cliente = 2,
            [Description("Refin")]
            [DefaultValue("R")]
            Refin = 3,
            /// <summary>
            /// Shares code "L" with Loja, so "L" cannot be read back as RepresentanteLegal;
            /// converting this member to text gives "L".
            /// </summary>
            [Description("Representante Legal")]
            [DefaultValue("L")]
            RepresentanteLegal = 4,
            [Description("Não Definido")]
            [DefaultValue("X")]
            NaoDefinido = 5
        };

        /// <summary>
        /// Converter o valor para enum
        /// </summary>
        /// <param name="pTipoBeneficiario"></param>
        /// <returns></returns>
        public static TipoBeneficiarioProposta ConverterTipoBeneficiarioProposta(string pTipoBeneficiario)
        {
            // A null or unknown code falls back to Loja.
            try
            {
                return StringExtensions.GetEnumValueFromDefaultValue<TipoBeneficiarioProposta>(pTipoBeneficiario);
            }
            catch
            {
                return TipoBeneficiarioProposta.Loja;
            }
        }

        /// <summary>
        /// Converter a descrição para string
        /// </summary>
        /// <param name="pTipoBeneficiario"></param>
        /// <returns></returns>
        public static string ConverterTipoBeneficiarioProposta(TipoBeneficiarioProposta pTipoBeneficiario)
        {
            return pTipoBeneficiario.ToDefaultValue();
        }
        #endregion

        #region TipoAcaoProcessoEsteira
        /// <summary>
        /// FinalizarEsteira is 0, so an output that never sets the action reports FinalizarEsteira.
        /// </summary>
        public enum TipoAcaoProcessoEsteira
        {
            [Description("FinalizarEsteira")]
            [DefaultValue("F")]
            FinalizarEsteira = 0,
            [Description("SeguirEsteira")]
            [DefaultValue("A")]
            SeguirEsteira = 1,
            [Description("PararEsteira")]
            [DefaultValue("P")]
            PararEsteira = 2,
        }
        #endregion TipoAcaoProcessoEsteira
    }
}
