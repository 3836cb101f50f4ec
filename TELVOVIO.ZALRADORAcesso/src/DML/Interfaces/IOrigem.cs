/*
 * Read-only contract for an origin: its codes, its descriptions and its TipoOrigem, visible only
 * inside this assembly.
 */
using TELVOVIO.ZALRADORAcesso.DML.TiposAcesso;

namespace TELVOVIO.ZALRADORAcesso.DML.Interfaces
{
    internal interface IOrigem
    {
        string Codigo { get; }
        string Descricao { get; }
        string DescricaoResumida { get; }
        string CodigoEDescricao { get; }
        TipoOrigem Tipo { get; }
    }
}
