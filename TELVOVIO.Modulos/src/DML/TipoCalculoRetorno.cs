namespace TELVOVIO.Modulos.DML
{
    /// <summary>
    /// Every value is explicit, so reordering members does not change stored numbers. -1 marks not
    /// defined, and Isento is zero, so it is this enum's default value. The Description texts are
    /// short labels that restate each formula. Members 1, 2, 7, 8 and 9 cap the installment count
    /// at twelve or ten. Member 8 applies only when the operation rate is at least the base rate.
    /// </summary>
    public enum TipoCalculoRetorno : int
    {
        /// <summary>
        /// Não Definido
        /// </summary>
        [System.ComponentModel.Description("Não Definido")]
        TipoCalculoRetornoNaoDefinido = -1,

        /// <summary>
        /// Isento
        /// </summary>
        [System.ComponentModel.Description("Isento")]
        Isento = 0,

        /// <summary>
        /// Perc * Vlr Operação * Qtd Parcelas até 12
        /// </summary>
        [System.ComponentModel.Description("% * vlr operação * qtd parc até 12")]
        Perc_x_VlrOper_x_QtdPar_12 = 1,

        /// <summary>
        /// Perc * Vlr Operação * Qtd Parcelas até 10
        /// </summary>
        [System.ComponentModel.Description("% * vlr operação * qtd parc até 10")]
        Perc_x_VlrOper_x_QtdPar_10 = 2,

        /// <summary>
        /// Taxa Operação - Taxa Base (Atenção: Não implementado)
        /// </summary>
        [System.ComponentModel.Description("Taxa Operação - Taxa Base")]
        TaxaOperacao_TaxaBase = 3,

        /// <summary>
        /// Perc * Valor Operação * Quantidade Parcelas
        /// </summary>
        [System.ComponentModel.Description("% * vlr operação * qtd parcelas")]
        Perc_x_VlrOper_x_QtdParc = 4,

        /// <summary>
        /// % * Saldo Devedor / FLAT / DILUIDO (Atenção: Não implementado)
        /// </summary>
        [System.ComponentModel.Description("% * saldo devedor / flat / diluido")]
        Perc_x_SaldoDevedor_div_Flat_div_Diluido = 5,

        /// <summary>
        /// Valor Fixo
        /// </summary>
        [System.ComponentModel.Description("Valor fixo")]
        ValorFixo = 6,

        /// <summary>
        /// Perc * Valor Operação * Quantidade Parcelas até 12 + Valor Fixo
        /// </summary>
        [System.ComponentModel.Description("% * vlr operação * qtd parc até 12 + valor fixo")]
        Perc_x_VlrOper_x_QtdParc_12_mais_ValorFixo = 7,

        /// <summary>
        /// Se tx.oper. > = tx.base -> Calcula [(TxOper - TxBase) * VlrOper * QtdParc até 12] + Valor Fixo
        /// </summary>
        [System.ComponentModel.Description("tx.oper. - tx.base * vlr.oper. * qtd parc até 12 + Valor fixo")]
        TxOper_menos_TxBase_x_VlrOper_x_QtdParc_12_mais_ValorFixo = 8,

        /// <summary>
        /// Perc * Vlr Operação * Qtd Parcelas até 12 + Diferença Tac
        /// </summary>
        [System.ComponentModel.Description("% * vlr operação * qtd parc até 12 + Diferença de TAC")]
        Perc_x_VlrOper_x_QtdParc_12_mais_DiferencaTAC = 9,
    }
}
