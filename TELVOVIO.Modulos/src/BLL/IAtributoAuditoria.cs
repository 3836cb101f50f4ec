namespace TELVOVIO.Modulos.BLL
{
    /// <summary>
    /// NomeTecnicoRotina should name a routine as known in one of the listed databases.
    /// </summary>
    public interface IAtributoAuditoria
    {
        /// <summary>
        /// Retorna o nome técnico da rotina de acordo com o Banco de dados referente a tabela: 
        /// {LANLALOR, BPOACECARTAO, BPOACECONSIG, BPOACEFINORTE_, BPOACESSO, BPOCARTAO, BPOCMSS, BPOCONSIG, BPOMARKETING, BPORECEITA, BPORRHH}
        /// </summary>
        string NomeTecnicoRotina { get; }

        /// <summary>
        /// Retorna a descrição da rotina. 
        /// </summary>
        string DescricaoRotina { get; }
    }
}
