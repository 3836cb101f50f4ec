#if NovaFramework

namespace TELVOVIO.Modulos.BLL
{
    public interface IBoInclusaoBase<T>
    {
        void Incluir(T modelo);
    }
}
#endif
