/// <summary>
/// Define o tipo da ordenacão que será usada na pesquisa dos registros.
/// </summary>
public enum OrdemOrdenacao
{
    /// <summary>
    /// Ascendente is zero, so it is this enum's default value.
    /// </summary>
    Ascendente = 0,
    Descendente = 1
}
