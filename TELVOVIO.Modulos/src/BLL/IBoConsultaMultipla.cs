using System.Collections.Generic;

namespace TELVOVIO.Modulos.BLL
{
    /// <summary>
    /// Essa interface  deve ser utilizada quando necessitar de um método de consulta de vários registros.
    /// </summary>
    public interface IBoConsultaMultipla
    {
        /// <summary>
        /// Returns untyped objects, so callers must cast them. The shown code sets no rule on
        /// ordering, duplicates or missing codes.
        /// </summary>
        List<object> ObterRegistrosPorCodigo(List<string> pCodigos);
    }
}
