/*
 * Declares the enumerations that encode fixed choices such as origins, person and document types,
 * calculation rules, operation types, states and area codes. Many members carry a
 * System.ComponentModel Description attribute with a Portuguese label, and several also carry a
 * DefaultValue attribute with a short string code. Nothing in these types reads that metadata, so
 * it matters only to code that fetches it by reflection. The numeric value is each member's
 * identity, so where values are implicit, inserting or reordering members shifts every later
 * number. Several enums give 0 to a real choice or leave 0 unnamed, which changes what default(T)
 * yields.
 */
using System;
using System.ComponentModel;

namespace TELVOVIO.Modulos.DML
{
    /// <summary>
    /// Values are implicit from Vazia = 0, counting up one per member, so Origem13 lands on 15.
    /// </summary>
    [Serializable]
    public enum TiposOrigem
    {
        Vazia,
        Origem1,
        Origem2,
        Origem3,
        Origem4,
        Origem5,
        Origem6,
        OrigemG,
        OrigemTA1O2,
        Origem3O,
        OrigemTA2O1,
        OrigemTA2O2,
        OrigemTA1O3,
        SegOrg4,
        RevOrg4,
        Origem13,
        /// <summary>
        /// OrigemTA1O1 is pinned to 15, the same value Origem13 already has, so the two compare
        /// equal and Enum.ToString on 15 may return either name; counting resumes from here, giving
        /// OrigemTA1O0 = 16 through OrigemTORG0 = 19.
        /// </summary>
        OrigemTA1O1 = 15,
        OrigemTA1O0,
        OrigemTA2O3,
        OrigemTB1O3,
        OrigemTORG0,
        /// <summary>
        /// The numbering jumps from 19 to 36 here, and the last three members follow implicitly as
        /// Origem0 = 37, GrupoLoja = 38 and Origem5Ex = 39.
        /// </summary>
        Origem3E6 = 36,
        Origem0,
        GrupoLoja,
        Origem5Ex,
    }

    /// <summary>
    /// Explicit values 0 to 2 make default(TipoPessoa) equal NaoDefinido.
    /// </summary>
    public enum TipoPessoa
    {
        [Description("Não Definido")]
        NaoDefinido = 0,

        [Description("Física")]
        Fisica = 1,

        [Description("Jurídica")]
        Juridica = 2
    }

    /// <summary>
    /// The one-letter DefaultValue codes differ from the numbers: Bloqueio is 1 with code "B" and
    /// Alerta is 2 with code "A". A stored code and a cast value for the same member are therefore
    /// not interchangeable.
    /// </summary>
    public enum TiposAcaoDiasAtraso
    {
        [Description("Não Definido")]
        [DefaultValue("")]
        NaoDefinido = 0,

        [Description("Bloquear")]
        [DefaultValue("B")]
        Bloqueio = 1,

        [Description("Alertar")]
        [DefaultValue("A")]
        Alerta = 2,
    }

    /// <summary>
    /// Only Sim = 2 means yes; both 0 and 1 are "no" variants, so a test for "not Sim" covers two
    /// members, and default(T) is Nao_EmbutirNoPrincipal.
    /// </summary>
    public enum TiposDespesasNaTaxaJuros
    {
        [Description("Não - Embutir no Principal")]
        Nao_EmbutirNoPrincipal = 0,

        [Description("Não - Embutir na Taxa")]
        Nao_EmbutirNaTaxa = 1,

        [Description("Sim")]
        Sim = 2
    }

    /// <summary>
    /// Each defined member's DefaultValue is its own number as text, for example PropostasAndamento
    /// = 2 carries "2", so the code and the cast value agree for values 1 to 6.
    /// </summary>
    public enum TiposApuracaoDeLimite
    {
        [Description("Não Definido")]
        [DefaultValue("")]
        NaoDefinido = 0,

        [DefaultValue("1")]
        [Description("Operações em aberto e Propostas em andamento")]
        OperacoesAberto_PropostasAndamento = 1,

        [Description("Proposta em andamento")]
        [DefaultValue("2")]
        PropostasAndamento = 2,

        [DefaultValue("3")]
        [Description("Proposta em andamento e Tabelas de funcionarios")]
        PropostasAndamento_TabelaFuncionarios = 3,

        [DefaultValue("4")]
        [Description("Lei Febraban, Operações em aberto e Propostas em andamento")]
        LeiFebraban_OperacoesAberto_PropostasAndamento = 4,

        [Description("Operações em aberto e Proposta em andamento por empregrador")]
        [DefaultValue("5")]
        OperacoesAberto_PropostasAndamentoEmpregador = 5,

        [Description("Proposta em andamento por empregrador")]
        [DefaultValue("6")]
        PropostasAndamentoEmpregador = 6
    }

    /// <summary>
    /// Explicit values 0 to 4; default(T) is NaoDefinido, whose label reads "Não Selecionado".
    /// </summary>
    public enum TiposGarantiaSobre
    {
        [Description("Não Selecionado")]
        NaoDefinido = 0,

        [Description("Valor do Bem")]
        ValorBem = 1,

        [Description("Valor Bruto")]
        ValorBruto = 2,

        [Description("Valor Financiado")]
        ValorFinanciado = 3,

        [Description("Digitado")]
        Digitado = 4
    }

    /// <summary>
    /// Values are offset by one from their codes: Origem0 = 1 carries DefaultValue "0", and Origem3
    /// = 4 carries "3". Casting a member to int therefore does not give its code; the code must
    /// come from the attribute.
    /// </summary>
    public enum TiposOrigemPadrao
    {
        [Description("Não Selecionado")]
        [DefaultValue("")]
        NaoDefinido = 0,

        [Description("Origem 0")]
        [DefaultValue("0")]
        Origem0 = 1,

        [Description("Origem 1")]
        [DefaultValue("1")]
        Origem1 = 2,

        [Description("Origem 2")]
        [DefaultValue("2")]
        Origem2 = 3,

        [Description("Origem 3")]
        [DefaultValue("3")]
        Origem3 = 4,

        [Description("Origem 4")]
        [DefaultValue("4")]
        Origem4 = 5,

        [Description("Origem 5")]
        [DefaultValue("5")]
        Origem5 = 6,

        [Description("Origem 6")]
        [DefaultValue("6")]
        Origem6 = 7
    }

    /// <summary>
    /// Each Description holds a pattern token rather than a display label, in two shapes. Members 1
    /// to 5 and 13 to 15 use a {0:name} form, 13 and 14 with a trailing :pt-br. Members 6 to 12 use
    /// a bare {Name} form with no index.
    /// </summary>
    public enum TiposPictureServCon
    {
        [Description("Não Definido")]
        NaoDefinido = 0,                      //Default

        [Description("{0:mult_100_2casas}")]
        mult_100_2casas = 1,

        [Description("{0:mult_100}")]
        mult_100 = 2,

        [Description("{0:div_100}")]
        div_100 = 3,

        [Description("{0:only_nr}")]
        only_nr = 4,                  //# Permite inserir somente digitos de 0 a 9

        [Description("{0:only_nr_alf}")]
        only_nr_alf = 5,              //# Permite inserir somente digitos e letras

        [Description("{Maiuscula}")]
        Maiuscula = 6,                 //# Converte o campo para Maiusculas

        [Description("{Minuscula}")]
        Minuscula = 7,                 //# Converte o campo para Minusculas

        [Description("{MaiusculaMinuscula}")]
        MaiusculaMinuscula = 8,         //# Converte o campo para Maiusculas e Minusculas

        [Description("{CPF}")]
        CPF = 9,                      //# Converte o campo para formato de CPF

        [Description("{CNPJ}")]
        CNPJ = 10,                     //# Converte o campo para formato de CNPJ

        [Description("{CPFCNPJ}")]
        CPFCNPJ = 11,                   //# Converte o campo para formato de CPF ou CNPJ

        [Description("{FONE}")]
        FONE = 12,                     //# Converte o campo para formato de FONE

        /// <summary>
        /// This member repeats the mult_100_2casas token of value 1 with a :pt-br suffix, so the
        /// two share a base name but are distinct values.
        /// </summary>
        [Description("{0:mult_100_2casas:pt-br}")]
        mult_100_2casas_ptbr = 13,

        [Description("{0:yyyyMMdd:pt-br}")]
        yyyyMMdd_ptbr = 14,

        [Description("{0:RetiraZeroEsquerda}")]
        RetiraZeroEsquerda = 15       //# Retira os zero a esquerda
    }

    /// <summary>
    /// Values are implicit: NaoDefinido 0, Cpf 1, Cnpj 2, Isento 3.
    /// </summary>
    public enum TipoCpfCnpj
    {
        NaoDefinido,
        Cpf,
        Cnpj,
        Isento
    }

    /// <summary>
    /// The Description shows the day-count label while DefaultValue holds a two-letter code that
    /// does not spell that label, so the two attributes must be kept in step by hand.
    /// </summary>
    public enum TiposRegraCalculo
    {
        [DefaultValue("")]
        [Description("Não Definido")]
        NaoDefinido = 0,

        [Description("30/30")]
        [DefaultValue("LG")]
        Calc30_30 = 1,

        [Description("30/31")]
        [DefaultValue("NW")]
        Calc30_31 = 2
    }

    public enum TiposTAC
    {
        [Description("Não Definido")]
        NaoDefinido = 0,

        [Description("Percentual")]
        Percentual = 1,

        [Description("Valor")]
        Valor = 2,

        [Description("Por Tabela de Relacionamento")]
        PorTabelaRelacionamento = 3,

        [Description("Digitada no Cadastro")]
        DigitadaNoCadastro = 4,

        [Description("Fator")]
        Fator = 5,

        [Description("Por Tabela de Financiamento")]
        PorTabelaFinanciamento = 6,

        [Description("Faixa de Valores")]
        FaixaValores = 7,

        [Description("Faixa de Valores Simples")]
        FaixaValoresSimples = 8
    }

    /// <summary>
    /// Alcada1 to Alcada9 take their level as value, so (int)Alcada4 == 4. Mantem = 10 sits after
    /// the levels, so a numeric range check of 1 to 9 excludes it.
    /// </summary>
    public enum TiposAlcada
    {
        [Description("Não definido")]
        NaoDefinido = 0,

        [Description("Alçada 1")]
        Alcada1 = 1,

        [Description("Alçada 2")]
        Alcada2 = 2,

        [Description("Alçada 3")]
        Alcada3 = 3,

        [Description("Alçada 4")]
        Alcada4 = 4,

        [Description("Alçada 5")]
        Alcada5 = 5,

        [Description("Alçada 6")]
        Alcada6 = 6,

        [Description("Alçada 7")]
        Alcada7 = 7,

        [Description("Alçada 8")]
        Alcada8 = 8,

        [Description("Alçada 9")]
        Alcada9 = 9,

        [Description("Mantém")]
        Mantem = 10
    }

    /// <summary>
    /// NaoDefinido is -1 so that 0 can belong to FaixaDias. As a result default(TiposDatabase) is
    /// FaixaDias, not NaoDefinido, and the DefaultValue codes "0" and "1" match the numbers.
    /// </summary>
    public enum TiposDatabase
    {
        [Description("Não Definido")]
        [DefaultValue("")]
        NaoDefinido = -1,

        [Description("Faixa de Dias")]
        [DefaultValue("0")]
        FaixaDias = 0,

        [Description("Database fixa")]
        [DefaultValue("1")]
        DatabaseFixa = 1
    }

    public enum TipoReferencia
    {
        [Description("Não definido")]
        NaoDefinido = 0,

        [Description("Comercial")]
        Comercial = 1,

        [Description("Pessoal")]
        Pessoal = 2,

        [Description("Contador")]
        Contador = 3
    }

    public enum TiposSistema
    {
        [Description("Não Definido")]
        NaoDefinido = 0,

        [Description("Consignado")]
        EmprestimoConsignado = 1,

        [Description("Cartão Consignado")]
        CartaoConsignado = 2,

        [Description("Veículos")]
        Veiculos = 3,

        [Description("Comissoes")]
        Comissoes = 4
    }

    /// <summary>
    /// As in TiposDatabase, NaoDefinido takes -1, so an unassigned field of this type reads as
    /// QtdVezesSobreRenda_TempoEmpresa (0); here the DefaultValue codes equal the numbers,
    /// including "-1".
    /// </summary>
    public enum TiposRegraMaxFinancEmp
    {
        [DefaultValue("-1")]
        [Description("Não Definido")]
        NaoDefinido = -1,

        [Description("Qtde de vezes sobre a renda conf. tempo de empresa")]
        [DefaultValue("0")]
        QtdVezesSobreRenda_TempoEmpresa = 0,

        [DefaultValue("1")]
        [Description("Qtde de vezes sobre a renda conf. valor da renda")]
        QtdVezesSobreRenda_ValorRenda = 1
    }

    public enum TipoSimplesComposto
    {
        [Description("Não Definido")]
        NaoDefinido = 0,

        [Description("Simples")]
        Simples = 1,

        [Description("Composto")]
        Composto = 2
    }

    /// <summary>
    /// No member has value 0, so default(TipoEndereco) is an unnamed value and Enum.IsDefined
    /// returns false for it.
    /// </summary>
    public enum TipoEndereco
    {
        Residencial = 1,
        Comercial = 2,
        Correspondencia = 3,
        Referencia = 4
    }

    public enum TipoTelefone
    {
        NaoDefinido = 0,
        FoneResidencial = 1,
        FoneComercial = 2,
        Celular = 3,
        FoneRecado = 4
    }

    /// <summary>
    /// Values start at 1 with no zero member and no Description attributes, so default(T) is
    /// unnamed here too.
    /// </summary>
    public enum TipoMensagemBloqueio
    {
        InativacaoLogin = 1,

        ErroSenha = 2,

        ErroSenhaBloqTentativaAcesso = 3,

        InativoFaltaAcesso = 4,

        ReinicializadaSemAcessoSistema = 5
    }

    /// <summary>
    /// Member names are state abbreviations in alphabetical order, numbered implicitly from AC = 1
    /// to TO = 27. ToString yields the abbreviation, and inserting a name would renumber every
    /// later state.
    /// </summary>
    public enum TipoUF
    {
        [Description("Não Definido")]
        NaoDefinido = 0,

        AC,

        AL,

        AM,

        AP,

        BA,

        CE,

        DF,

        ES,

        GO,

        MA,

        MG,

        MS,

        MT,

        PA,

        PB,

        PE,

        PI,

        PR,

        RJ,

        RN,

        RO,

        RR,

        RS,

        SC,

        SE,

        SP,

        TO
    }

    /// <summary>
    /// Values are implicit, so position fixes each number, for example Origem3 = 12, Origem2 = 22
    /// and CI = 24. Adding a member anywhere but the end renumbers the ones after it.
    /// </summary>
    public enum TipoObservacao
    {
        [Description("Não Definido")]
        NaoDefinido = 0,

        [Description("Observação")]
        O,

        [Description("Log/Alerta")]
        L,

        [Description("Argumento")]
        A,

        [Description("Risco Interno")]
        R,

        [Description("Lista Restritiva")]
        N,

        [Description("Dados do guia")]
        G,

        [Description("Erro")]
        E,

        [Description("Pendência")]
        P,

        [Description("Externo")]
        J,

        [Description("Avalista 1")]
        Y,

        [Description("Avalista 2")]
        Z,

        [Description("Origem 3")]
        Origem3,

        [Description("Anexo de documentação serasa")]
        S,

        [Description("Conjuge")]
        C,

        [Description("CCF")]
        U,

        [Description("Mensagem")]
        M,

        [Description("Registro de Checagem")]
        RC,

        [Description("Averbação On-Line")]
        V,

        [Description("Retorno da Crivo")]
        I,

        [Description("Reanálise")]
        RE,

        [Description("Checagem de Crédito")]
        CC,

        [Description("Origem 2")]
        Origem2,

        [Description("Portabilidade")]
        T,

        [Description("Retorno CETIP Infoauto")]
        CI
    }

    public enum TipoRgIe
    {
        [Description("Não Selecionado")]
        NaoDefinido = 0,

        [Description("RG - Registro Geral")]
        Rg = 1,

        [Description("IE - Inscrição Estadual")]
        Ie = 2,

        [Description("RNE - R. Nacional Estrang.")]
        Rne = 3,

        [Description("CT - Carteira de Trabalho")]
        Ct = 4,

        [Description("CM - Carteira de Motorista")]
        Cm = 5,

        [Description("CR - Carteira Regional")]
        Cr = 6
    }

    /// <summary>
    /// Interno is 0, so default(TipoUsuario) is Interno and NaoDefinido must be set explicitly as
    /// -1.
    /// </summary>
    public enum TipoUsuario
    {
        NaoDefinido = -1,

        Interno = 0,

        Externo = 1
    }

    /// <summary>
    /// Nao and Sim take the character codes of 'N' and 'S', which are 78 and 83. Casting the enum
    /// value to char gives back the letter, which matches the DefaultValue.
    /// </summary>
    public enum TipoSimNao
    {
        [Description("Não Selecionado")]
        [DefaultValue("")]
        NaoDefinido = 0,

        [Description("Não")]
        [DefaultValue("N")]
        Nao = 'N',

        [Description("Sim")]
        [DefaultValue("S")]
        Sim = 'S'
    }

    /// <summary>
    /// Values are implicit from DU = 0, so default(TipoPeriodo) is DU, and TipoNaoIdentificado is 4
    /// rather than 0.
    /// </summary>
    public enum TipoPeriodo
    {
        DU,
        DC,
        VS,
        VB,
        TipoNaoIdentificado
    }

    /// <summary>
    /// IocIsento is 0, so an unassigned field of this type reads as exempt.
    /// </summary>
    public enum TipoIOC
    {
        [Description("Isento")]
        IocIsento = 0,

        [Description("Decreto 2219 Saldo Devedor")]
        Ioc2219SaldoDevedor = 1,

        [Description("Decreto 2219")]
        Ioc2219 = 2,

        [Description("D2219 Sld Dev. Vctos 30/60")]
        Ioc2219PeriodosRegul = 3,

        [Description("Decreto 2219 Saldo Devedor p/Op. Price")]
        Ioc2219SaldoDevedorOpPrice = 4,

        [Description("D2219 Sld Dev. Incl. Juros de Carência")]
        Ioc2219SaldoDevedorIncluindoJurosCarencia = 5,

        [Description("Fixo recebido")]
        IocValorFixo = 6,

        [Description("Decreto 6655")]
        Ioc6655 = 7,

        [Description("IOC MeuCashCard")]
        IocMeuCashCard = 8
    }

    /// <summary>
    /// Values have gaps: 12 and 14 to 17 are unnamed, Lancamento_CNI is 18, and NaoDefinido is 99.
    /// default(T) is therefore Emprestimo_Financiamento.
    /// </summary>
    public enum TipoDeOperacaoProposta
    {
        [Description("Empréstimo / Financiamento")]
        Emprestimo_Financiamento = 0,

        [Description("Refinanciamento")]
        Refinanciamento = 1,

        [Description("Renegociação")]
        Renegociacao = 2,

        [Description("Refinanciamento com Recompra")]
        Refinanciamento_Recompra = 3,

        [Description("Saldo Remanescente de BNDU")]
        Saldo_Remanescente_de_BNDU = 4,

        [Description("Cartão")]
        Cartao = 5,

        [Description("Operação originada de Recompra / Reencarteiramento - Passivo")]
        Operacao_Originada_Recompra = 6,

        [Description("Empréstimo Privado")]
        Emprestimo_Privado = 7,

        [Description("Operação originada de Liquidação Antecipada")]
        Operacao_Originada_Liquidacao_Antecipada = 8,

        [Description("Compra de Dívida")]
        Compra_Divida = 9,

        [Description("Compra de Dívida com Liberação")]
        Compra_Divida_Com_Liberacao = 10,

        [Description("Venda à vista")]
        Venda_A_Vista = 11,

        [Description("Proposta Saque Cartão Consignado")]
        Saque_cartao = 13,

        [Description("Lançamento de CNI")]
        Lancamento_CNI = 18,

        [Description("Não Definido")]
        NaoDefinido = 99
    }

    /// <summary>
    /// Names overlap with TipoDeOperacaoProposta but numbers diverge from 3 on. For example, 3 is
    /// Refinanciamento_Recompra there and Reneg_Refin here, and Compra_Divida is 9 there while
    /// Compra_de_Divida is 8 here, so casting between the two enums by number mixes meanings.
    /// </summary>
    public enum TipoDeOperacaoPoliticaDespesa
    {
        [Description("Empréstimo / Financiamento")]
        Emprestimo_Financiamento = 0,

        [Description("Refinanciamento")]
        Refinanciamento = 1,

        [Description("Renegociação")]
        Renegociacao = 2,

        [Description("Reneg/Refin")]
        Reneg_Refin = 3,

        [Description("Refin. c/ Recompra (Portabilidade)")]
        Refin_Com_Recompra_Portabilidade = 4,

        [Description("Cartão de Crédito")]
        Cartao = 5,

        [Description("Empréstimo + Cartão de Crédito")]
        Emprestimo_Mais_Cartao_Credito = 6,

        [Description("Cessão de Direito")]
        Cessao_de_Direito = 7,

        [Description("Compra de Dívida")]
        Compra_de_Divida = 8
    }

    /// <summary>
    /// Values jump from ContaSalario = 3 to ContaCorrenteConjunta = 11, so 4 to 10 are unnamed.
    /// </summary>
    public enum TipoContaBancariaAbreviada
    {
        [Description("Não Definido")]
        NaoDefinido = 0,

        [Description("C/C Ind")]
        ContaCorrenteIndividual = 1,

        [Description("C/Poup Ind")]
        ContaPoupancaIndividual = 2,

        [Description("Conta Salário")]
        ContaSalario = 3,

        [Description("C/C Conj")]
        ContaCorrenteConjunta = 11,

        [Description("C/Poup Conj")]
        ContaPoupancaConjunta = 12,

        [Description("Conta Investimento")]
        ContaInvestimento = 13
    }

    /// <summary>
    /// Each member's value equals the number in its name, so (int)DDD11 == 11. Not every two-digit
    /// number is present, for example 23 and 25, so a cast from int can produce an unnamed value
    /// unless it is checked with Enum.IsDefined.
    /// </summary>
    public enum TipoDDD
    {
        NaoDefinido = 0,
        DDD11 = 11,
        DDD12 = 12,
        DDD13 = 13,
        DDD14 = 14,
        DDD15 = 15,
        DDD16 = 16,
        DDD17 = 17,
        DDD18 = 18,
        DDD19 = 19,
        DDD21 = 21,
        DDD22 = 22,
        DDD24 = 24,
        DDD27 = 27,
        DDD28 = 28,
        DDD31 = 31,
        DDD32 = 32,
        DDD33 = 33,
        DDD34 = 34,
        DDD35 = 35,
        DDD37 = 37,
        DDD38 = 38,
        DDD41 = 41,
        DDD42 = 42,
        DDD43 = 43,
        DDD44 = 44,
        DDD45 = 45,
        DDD46 = 46,
        DDD47 = 47,
        DDD48 = 48,
        DDD49 = 49,
        DDD51 = 51,
        DDD53 = 53,
        DDD54 = 54,
        DDD55 = 55,
        DDD61 = 61,
        DDD62 = 62,
        DDD63 = 63,
        DDD64 = 64,
        DDD65 = 65,
        DDD66 = 66,
        DDD67 = 67,
        DDD68 = 68,
        DDD69 = 69,
        DDD71 = 71,
        DDD73 = 73,
        DDD74 = 74,
        DDD75 = 75,
        DDD77 = 77,
        DDD79 = 79,
        DDD81 = 81,
        DDD82 = 82,
        DDD83 = 83,
        DDD84 = 84,
        DDD85 = 85,
        DDD86 = 86,
        DDD87 = 87,
        DDD88 = 88,
        DDD89 = 89,
        DDD91 = 91,
        DDD92 = 92,
        DDD93 = 93,
        DDD94 = 94,
        DDD95 = 95,
        DDD96 = 96,
        DDD97 = 97,
        DDD98 = 98,
        DDD99 = 99
    }
}
