namespace TELVOVIO.Util
{
    /// <summary>
    /// Contrato para criptografar e descriptografar
    /// strings.
    /// </summary>
    public interface ICriptografia
    {

        /// <summary>
        /// The interface fixes no rule on null or empty input.
        /// </summary>
        string Criptografar(string pValue);

        string Descriptografar(string pValue);
    }
}
