namespace TELVOVIO.Dados
{
    /// <summary>
    /// Descrição dos modelos de acesso ao banco de dados que será estabelicida internamente.
    /// </summary>
    public class ModeloDeAcessoBaseDados
    {
        /// <summary>
        /// Modelo de acesso direto, informações como host, user, e outros serão recuperadas de
        /// forma implícita.
        /// </summary>
        public const string ModeloAcessoDireto = "DIRETO";

        /// <summary>
        /// Modelo de acesso indireto, informações serão recuperadas com ajuda de Windows Communication Foundation 
        /// onde pode ser fornecido as informações de instalações adicionais, de forma que
        /// pode ser feito conexão a instalações diferentes no caso de acesso a
        /// TBacks.
        /// </summary>
        public const string ModeloAcessoWCF = "WCF";
    }
}
