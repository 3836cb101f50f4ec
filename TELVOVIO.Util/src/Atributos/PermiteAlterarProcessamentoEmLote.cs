using System;

namespace TELVOVIO.Util.Atributos
{
    /// <summary>
    /// Atributo para Rotinas onde consegue utilizar a função da API <b>ProcessamentoEmLote.AlterarParametro</b>
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class PermiteAlterarProcessamentoEmLote : Attribute
    {
    }
}
