using TELVOVIO.Modulos.BLL;
using System.ComponentModel;

namespace TELVOVIO.Modulos.DML
{
    /// <summary>
    /// Indica o status do usuario
    /// </summary>
    public enum StatusUsuario
    {
        /// <summary>
        /// O usuário ainda não foi definido como Ativo ou Inativo.
        /// </summary>
        [Description("Não Definido")]
        NaoDefinido = 0,
        /// <summary>
        /// Indica que o usuário está Ativo no sistema.
        /// </summary>
        [Description("Ativo")]
        Ativo = 1,
        /// <summary>
        /// Indica que o usuário está Inativo no sistema.
        /// </summary>
        [Description("Inativo")]
        Inativo = 2,
        /// <summary>
        /// Indica que o usuário está Pendente de aprovação no sistema.
        /// </summary>
        [Description("Pendente")]
        Pendente = 3
    }
}
