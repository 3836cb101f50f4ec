// Stand-in da aplicação web implantada (WebAppBackOffice): só o que o utilitário TELVOVIO.SQL chama por reflexão.
namespace WebAppBackOffice
{
    public static class AmbienteWeb
    {
        /// <summary>
        /// Define a sigla do cliente antes de qualquer uso da aplicação; a aplicação de amostra
        /// atende um só cliente, então não há sigla a definir.
        /// </summary>
        public static void DefineSiglaCliente()
        {
        }
    }
}
