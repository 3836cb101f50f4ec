namespace TELVOVIO.Modulos.BLL
{
    public class FiltroOrigem
    {
        /// <summary>
        /// Enumeração para indicar o status do registro.
        /// </summary>
        public enum StatusRegistro
        {
            /// <summary>
            /// Tem que ser igual ao StatusRegistro da ticket do CMSS
            /// </summary>
            Editando = 0,
            /// <summary>
            /// Same numbers as FiltroGenerico.StatusRegistro, so change both together.
            /// </summary>
            Pesquisa = 1,
            Efetivado = 2
        }
    }
}
