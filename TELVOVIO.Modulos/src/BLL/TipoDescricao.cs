namespace TELVOVIO.Modulos.BLL
{
    /// <summary>
    /// Define o tipo da descrição do campo, que será visualizado na interface.
    /// Ex: Singurular {Agente; Elemento; Grupo; Linha; Rota}, Plural {Agentes; Elementos; Grupos; Linhas; Rotas}
    /// </summary>
    public enum TipoDescricao
    {
        /// <summary>
        /// Singular is zero, so it is this enum's default value.
        /// </summary>
        Singular = 0,
        Plural = 1
    }
}
