/*
 * Maps the exact, case-sensitive names "SHA1", "MD5" and "3DES" to ICriptografia implementations;
 * any other name, null included, yields the MD5 one.
 */
namespace TELVOVIO.Util
{
	public class FactoryUtil
	{

        public static ICriptografia CreateCriptografia(string pTipo ) {
            if (pTipo == "SHA1") {
                return new CripSHA1JD();
            }
            else if (pTipo == "MD5") {
                return new CripMD5JD();
            }
            else if (pTipo == "3DES") {
                return new Crip3DESJD();
            }

            return new CripMD5JD();

        }
	}
}
