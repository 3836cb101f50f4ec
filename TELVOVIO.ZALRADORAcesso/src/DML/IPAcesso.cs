namespace TELVOVIO.ZALRADORAcesso.DML
{
    /// <summary>
    /// IP liberado para acesso.
    /// </summary>
    public class IPAcesso
    {
        public int ID { get; set; }
        public string IP { get; set; }
    }
}
