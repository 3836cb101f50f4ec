/*
 * Novo and Usado store char codes, 'N' as 78 and 'U' as 85, while NaoDefinido is 0.
 */
using System.ComponentModel;

namespace TELVOVIO.Modulos.DML
{
    public enum Situacao
    {
        [Description("Não Definido")]
        NaoDefinido = 0,

        [Description("Novo")]
        Novo = 'N',

        [Description("Usado")]
        Usado = 'U'
    }
}
