using System.ComponentModel;

namespace TELVOVIO.Modulos.DML
{
    /// <summary>
    /// Define os tipos de acões existentes dentro do sistema.
    /// </summary>
    public enum TipoAcaoRotina
    {
        /// <summary>
        /// A rotina ainda não foi definida.
        /// </summary>
        [Description("Não Definido")]
        NaoDefinido = 0,
        /// <summary>
        /// A rotina é referente a alterar dados já existentes.
        /// </summary>
        [Description("Alterar")]
        Alterar = 1,
        /// <summary>
        /// A rotina é referente a inserir novos dados.
        /// </summary>
        [Description("Incluir")]
        Incluir = 2,
        /// <summary>
        /// A rotina é referente a consultar dados existentes.
        /// </summary>
        [Description("Consultar")]
        Consultar = 3,
        /// <summary>
        /// A rotina é referente a excluir dados existentes.
        /// </summary>
        [Description("Excluir")]
        Excluir = 4,

        /// <summary>
        /// A rotina é referente a tela de relatório.
        /// </summary>
        [Description("Relatório")]
        Relatorio = 5
    }
}
