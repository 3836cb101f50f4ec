#if NovaFramework
using System.Collections.Generic;

namespace TELVOVIO.Modulos.BLL
{
    public interface IboConsultaBase<T>
    {
        T Consultar(Dictionary<string, string> pChave);
    }
}
#endif
