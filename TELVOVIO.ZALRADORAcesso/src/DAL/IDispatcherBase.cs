using TELVOVIO.Dados;

namespace TELVOVIO.ZALRADORAcesso.DAL
{
    /// <summary>
    /// Dispatcher que pode receber a conexão de um dispatcher transacional.
    /// </summary>
    internal interface IDispatcherBase
    {
        IDALDados DALDados { get; set; }
    }
}
