/*
 * Marks an enum field with a single boolean flag, BloqueiaRetornoFluxo, fixed through the
 * constructor and readable through reflection.
 */
using System;

namespace TELVOVIO.ZALRADORPadrao.DML
{
    /// <summary>
    /// Atributo para enum com regras: BloqueiaRetornoFluxo
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, Inherited = false)]
    public class BloqueiaRetornoFluxoAttribute : Attribute
    {
        public bool BloqueiaRetornoFluxo { get; }

        public BloqueiaRetornoFluxoAttribute(bool bloqueiaRetornoFluxo)
        {
            BloqueiaRetornoFluxo = bloqueiaRetornoFluxo;
        }
    }
}
