namespace TELVOVIO.Util
{
    /// <summary>
    /// Enum para determinar o modelo de juros
    /// </summary>
    public enum TpJrSC
    {
        /// <summary>
        /// Juros simples
        /// </summary>
        C_Simples,
        /// <summary>
        /// Juros Compostos
        /// </summary>
        C_Composto,
    }

    /// <summary>
    /// Enum para indicar se há financiamento
    /// </summary>
    public enum Financia
    {
        /// <summary>
        /// Sim is 0 and Nao is 1, so a default-initialised Financia field means Sim.
        /// </summary>
        Sim,
        Nao,
    }
}
