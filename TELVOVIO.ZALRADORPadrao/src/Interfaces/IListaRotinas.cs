namespace TELVOVIO.ZALRADORPadrao.Interfaces
{
    /// <summary>
    /// Marca uma lista de rotinas (<see cref="IRotina"/>).
    /// </summary>
    public interface IListaRotinas
    {
    }
}
