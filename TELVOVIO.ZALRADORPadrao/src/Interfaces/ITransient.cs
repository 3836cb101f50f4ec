namespace TELVOVIO.ZALRADORPadrao.Interfaces
{
    /// <summary>
    /// Marca um serviço registrado com tempo de vida transiente (uma nova instância a cada resolução).
    /// </summary>
    public interface ITransient
    {
    }
}
