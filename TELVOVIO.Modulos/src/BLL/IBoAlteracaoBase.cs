namespace TELVOVIO.Modulos.BLL
{
    /// <summary>
    /// Essa interface deve ser implementada quando a classe de negócio for
    /// somente de alteração.
    /// </summary>
    public interface IBoAlteracaoBase<T>
    {
        /// <summary>
        /// Receives the whole model. Which fields change is left to the implementation.
        /// </summary>
        void Alterar(T modelo);
    }
}
