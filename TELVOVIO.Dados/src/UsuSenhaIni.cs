using System.IO;
using TELVOVIO.Util;

namespace TELVOVIO.Dados
{
    /// <summary>
    /// Usuário e senha da base de dados lidos, a cada chamada, do arquivo MLIB_SECURITY.INI em
    /// Ambiente.DirConfig; usuário informado pelo chamador tem precedência.
    /// </summary>
    internal class UsuSenhaIni : IUsuSenha
    {
        private readonly string usuario;
        private readonly string senha;

        public UsuSenhaIni(string pUsuario, string pSenha)
        {
            usuario = pUsuario;
            senha = pSenha;
        }

        public string Usuario()
        {
            return string.IsNullOrEmpty(usuario) ? LerChave(Ambiente.CHAVE_USUARIO) : usuario;
        }

        public string Senha()
        {
            return string.IsNullOrEmpty(usuario) ? LerChave(Ambiente.CHAVE_SENHA) : senha;
        }

        private static string LerChave(string pChave)
        {
            string arquivo = Path.Combine(Ambiente.DirConfig, Ambiente.ARQUIVO_SEGURANCA);
            if (!File.Exists(arquivo))
                throw new FileNotFoundException("Arquivo de usuário e senha da base de dados não encontrado.", arquivo);

            return new Ini(arquivo).LerChave(Ambiente.SECAO_SEGURANCA, pChave);
        }
    }
}
