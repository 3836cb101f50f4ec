/*
 * An application exception that carries a numeric error code and an optional field name along with
 * its message. The GerarErro helpers always throw, building the message with DesErro. DesErro maps
 * each known code to localized text from App_GlobalResources.GlobalUtil and passes the caller's
 * extra text to the codes whose text is a format.
 */
using System;
using System.Runtime.Serialization;

namespace TELVOVIO.Util
{

    [Serializable()]
    public class JDErro : Exception
    {

        /// <summary>
        /// Codes 100 to 111 each have one branch in DesErro; any other number gets the
        /// unknown-error text.
        /// </summary>
        public const int PARAMETROINVALIDO = 100;
        public const int ERROGRAVARDADOS = 101;
        public const int CAMPOOBRIGATORIO = 102;
        public const int OPCZMANORQUEZERO = 103;
        public const int LIBMANORQUEZERO = 104;
        public const int CALCULOLOOPING = 105;
        public const int ERROGENERICO = 106;
        public const int GRUPONAOCADASTRADO = 107;
        public const int ERROINSERIRGRUPOSTUSU = 108;
        public const int ERROCODBACKNAOENCONTRADO = 109;
        public const int ERROCODAMBIENTENAOENCONTRADO = 110;
        public const int ERROALIASNAOENCONTRADO = 111;


        private int coderro;
        public int CodErro { 
			get {
				return coderro;
			}
		}
        private string campo;
		public string Campo {
            get {
                return campo;
            }
       }

 
        /// <summary>
        /// Leaves CodErro at 0 and Campo null.
        /// </summary>
        public JDErro() : base() { }

		public JDErro(System.Runtime.Serialization.SerializationInfo pInfo, System.Runtime.Serialization.StreamingContext pContext) : base(pInfo, pContext) { }

        /// <summary>
        /// Campo becomes an empty string, not null.
        /// </summary>
        public JDErro(int pCodErro, string pErro) : base(pErro)
        {
            campo = string.Empty;
            coderro = pCodErro;
        }

        public JDErro(string pCampo, int pCodErro, string pErro) : base(pErro)
        {
            campo = pCampo;
            coderro = pCodErro;
        }

        /// <summary>
        /// Declared void but never returns normally, so code after the call does not run.
        /// </summary>
        public static void GerarErro(string pCampo, int pCodErro, string pMesAux) {
            throw new JDErro(pCampo, pCodErro, DesErro(pCodErro, pMesAux));
        }

        public static void GerarErro(int pCodErro, string pMesAux) {
            throw new JDErro(pCodErro, DesErro(pCodErro, pMesAux));
        }

        public static void GerarErro(int pCodErro)
        {
            // Passes empty extra text, so codes whose text is a format get nothing inserted.
            throw new JDErro(pCodErro, DesErro(pCodErro, ""));
        }

        public static string DesErro(int pCodErro, string pMesAux) {
            // Codes 100, 101, 102, 106, 109, 110 and 111 pass pMesAux to string.Format with their
            // resource text; codes 103, 104, 105, 107 and 108 ignore it.
            if (pCodErro == PARAMETROINVALIDO) {
                return string.Format(App_GlobalResources.GlobalUtil.JDErro_PARAMETROINVALIDO, pMesAux);
            }
            else if (pCodErro == ERROGRAVARDADOS) {
                return string.Format(App_GlobalResources.GlobalUtil.JDErro_ERROGRAVARDADOS, pMesAux);
            }
            else if (pCodErro == CAMPOOBRIGATORIO) {
                return string.Format(App_GlobalResources.GlobalUtil.JDErro_CAMPOOBRIGATORIO, pMesAux);
            }
            else if (pCodErro == OPCZMANORQUEZERO) {
                return App_GlobalResources.GlobalUtil.JDErro_OPCZMANORQUEZERO;
            }
            else if (pCodErro == LIBMANORQUEZERO) {
                return App_GlobalResources.GlobalUtil.JDErro_LIBMANORQUEZERO;
            }
            else if (pCodErro == CALCULOLOOPING) {
                // Five resource strings are joined with Environment.NewLine into one multi-line
                // message.
                return App_GlobalResources.GlobalUtil.JDErro_CALCULOLOOPING1 + Environment.NewLine + App_GlobalResources.GlobalUtil.JDErro_CALCULOLOOPING2 + Environment.NewLine + App_GlobalResources.GlobalUtil.JDErro_CALCULOLOOPING3 + Environment.NewLine + App_GlobalResources.GlobalUtil.JDErro_CALCULOLOOPING4 + Environment.NewLine + App_GlobalResources.GlobalUtil.JDErro_CALCULOLOOPING5;
            }
            else if (pCodErro == ERROGENERICO) {
                return string.Format(App_GlobalResources.GlobalUtil.JDErro_ERROGENERICO, pMesAux);
            }
            else if (pCodErro == GRUPONAOCADASTRADO) {
                return App_GlobalResources.GlobalUtil.JDErro_GRUPONAOCADASTRADO;
            }
            else if (pCodErro == ERROINSERIRGRUPOSTUSU) {
                return App_GlobalResources.GlobalUtil.JDErro_ERROINSERIRGRUPOSTUSU;
            }
            else if (pCodErro == ERROCODBACKNAOENCONTRADO) {
                return string.Format(App_GlobalResources.GlobalUtil.JDErro_ERROCODBACKNAOENCONTRADO, pMesAux);
            }
            else if (pCodErro == ERROCODAMBIENTENAOENCONTRADO) {
                return string.Format(App_GlobalResources.GlobalUtil.JDErro_ERROCODAMBIENTENAOENCONTRADO, pMesAux);
            }
            else if (pCodErro == ERROALIASNAOENCONTRADO) {
                return string.Format(App_GlobalResources.GlobalUtil.JDErro_ERROALIASNAOENCONTRADO, pMesAux);
            }

            // The text is formatted with the code itself, not pMesAux, so an unknown code still
            // names its number.
            return string.Format(App_GlobalResources.GlobalUtil.JDErro_ERRODESCONHECIDO, pCodErro);
        }


    }


}
