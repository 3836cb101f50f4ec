#if NovaFramework

namespace TELVOVIO.Modulos.BLL
{
    public interface IBoExclusaoAuditoria : IBoExclusaoBase
    {
        string NomeTecnicoRotina { get; }
        string DescricaoRotina { get; }

    }
}
#endif
