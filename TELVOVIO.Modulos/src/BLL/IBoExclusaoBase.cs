#if NovaFramework

namespace TELVOVIO.Modulos.BLL
{
    public interface IBoExclusaoBase
    {
        void Excluir(object[] chave);
    }
}
#endif
