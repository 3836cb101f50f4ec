/*
 * Lists routine screens, each tagged with a RotaRotina attribute that pairs a routine code with a
 * route path; the ListarRotinas path starts with '/', the other two do not.
 */
using TELVOVIO.Util.Atributos;

namespace TELVOVIO.ZALRADORAcesso.DML.RotasRotina
{
    public enum RotasRotina
    {
        [RotaRotina("PREMAIL", "parametros/parametros-email")]
        ParametrosEmail,

        [RotaRotina("PRCADASTROIP", "parametros/listar-ips")]
        CadastroIp,

        [RotaRotina("PRROTINA", "/parametros/listar-rotinas")]
        ListarRotinas
    }
}
