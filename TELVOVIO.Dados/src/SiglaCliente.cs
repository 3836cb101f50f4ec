/*
 * Keeps process-wide static settings: the chosen client, a system name derived from it, and a
 * product number. Sigla starts as LANLALOR, the enum's zero value, until it is set.
 */
using System.Web;

namespace TELVOVIO.Dados
{
    public class SiglaCliente
    {
        #region Enums
        public enum TipoCliente
        {
            LANLALOR,
            MASTER,
            FENMEVEL,
            VALVIVEX,
            DINAMO,
            VELNEVIK,
            SOLVIREL,
            BRIVEREX,
            PINE,
            GARTERO,
            TALRAVIO,
            QUATEVIA,
            BRARENIX,
            TELDALIA,
            TALROFEN,
            SOLRANOR,
            UP_IXRAREX,
            ICTUS,
        }
        #endregion

        #region Propriedades
        public static TipoCliente Sigla { get; set; }

        public static string NomeSistema
        {
            get
            {
                // Only MASTER and FENMEVEL give "ZALRADOR"; every other member, the default
                // included, gives "LanlaLor".
                return (Sigla == TipoCliente.MASTER || Sigla == TipoCliente.FENMEVEL) ? "ZALRADOR" : "LanlaLor";
            }
        }

        public static int TipoProduto { get; set; }
        #endregion
    }
}
