/*
 * Groups three public string constants that identify systems, for use wherever a system name
 * string is expected.
 */
using TELVOVIO.Dados;

namespace TELVOVIO.ZALRADORAcesso.DAL
{
    class Ambiente
    {
        public const string SISTEMA_ZALRADOR_ACESSO_CONSIG = "BPOACECONSIG";
        public const string SISTEMA_ZALRADOR_ACESSO_CARTAO = "BPOACECARTAO";
        public const string SISTEMA_ZALRADOR_ACESSO_VEICULOS = "BPOACEVEIC";
    }
}
