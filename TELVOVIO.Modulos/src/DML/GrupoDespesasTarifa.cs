namespace TELVOVIO.Modulos.DML
{
    /// <summary>
    /// The values are implicit, 0 to 9 in declaration order. Inserting or reordering members
    /// changes any number already stored or compared.
    /// </summary>
    public enum GrupoDespesasTarifa
    {
        /// <summary>
        /// Comissão
        /// </summary>
        Comissao,

        /// <summary>
        /// Cadastro
        /// </summary>
        Cadastro,

        /// <summary>
        /// Seguro
        /// </summary>
        Seguro,

        /// <summary>
        /// Serviços de tercedos
        /// </summary>
        ServicosTerdeiros,

        /// <summary>
        /// Registro
        /// </summary>
        Registro,

        /// <summary>
        /// Retorno
        /// </summary>
        Retorno,

        /// <summary>
        /// Tarifas
        /// </summary>
        Tarifas,

        /// <summary>
        /// Tributos
        /// </summary>
        Tributos,

        /// <summary>
        /// Despesas Internas - Grupo setado através do campo campo: DESPESA.CONFIG = 2
        /// </summary>
        RetornoComImpostos,

        /// <summary>
        /// Despesas Internas - Grupo setado através do campo campo: DESPESA.CONFIG = 0
        /// </summary>
        Rebate
    }
}
