namespace TELVOVIO.Modulos.DML
{
    /// <summary>
    /// Tipo de Usuario da tabela F08166
    /// </summary>
    public enum TipoUsuarioCadastro
    {
        /// <summary>
        /// NaoDefinido 0 is also the default of an unset field.
        /// </summary>
        NaoDefinido = 0,
        Usuario = 1,
        Grupo = 2,
        Supervisor = 3,
        OrigemSupervisor = 4
    }
}
