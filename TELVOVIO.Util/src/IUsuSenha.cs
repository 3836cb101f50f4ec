/*
 * Contract with two parameterless methods, Usuario and Senha, each returning a string.
 */
namespace TELVOVIO.Util
{
    public interface IUsuSenha
    {
        string Usuario();

        string Senha();
    }
}
