namespace TELVOVIO.Modulos.DML
{
    /// <summary>
    /// Zero marks the type as inactive rather than only unset, so checks for zero mean inactive.
    /// </summary>
    public enum TipoInstituicao
    {
        //Indica que o Tipo está Inativo
        NaoDefinido = 0,
        Privado = 1,
        PublicoFederal = 2,
        PublicoEstadualOuDistrital = 3,
        PublicoMunicipal = 4,
        Correio = 5
    }
}
