using System;

namespace TELVOVIO.Util.Atributos
{
    /// <summary>
    /// Atributo para Rotinas onde podem alterar o <b>FlowReturn</b> do Processamento do LogEvento.
    /// Retorna se a rotina está em uso pelo LogEvento, caso true, os metodo da extensão que alterem o FlowReturn podem ser executados.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class PermiteAlterarRetornoDeFluxo : Attribute
    {
    }
}
