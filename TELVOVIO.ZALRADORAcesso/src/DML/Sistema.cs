namespace TELVOVIO.ZALRADORAcesso.DML
{
    /// <summary>
    /// Sistema disponível na base de acesso.
    /// </summary>
    public class Sistema
    {
        public int CodigoSistema { get; set; }
        public string NomeSistema { get; set; }
        public string DescricaoSistema { get; set; }
    }
}
