namespace TELVOVIO.Modulos.BLL
{
    public class FiltroGenerico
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
            /// Keep these numbers equal to FiltroOrigem.StatusRegistro. Renumbering breaks the
            /// match the existing comment requires.
            /// </summary>
            Pesquisa = 1,
            Efetivado = 2
        }

        /// <summary>
        /// Determina o tipo de filtro utilizado.
        /// </summary>
        public enum TipoFiltro
        {
            /// <summary>
            /// These members have no explicit values, so inserting one shifts the numbers of all
            /// later members.
            /// </summary>
            Indefinido,
            Origem1,
            Origem2,
            Origem3,
            Origem4,
            Origem5,
            Origem6,
            Usuario
        }
    }
}
