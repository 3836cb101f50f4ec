using System;
using TELVOVIO.ZALRADORAcesso.DAL;
using TELVOVIO.ZALRADORAcesso.DML;
using TELVOVIO.ZALRADORAcesso.DML.TiposAcesso;
using TELVOVIO.Util;

namespace TELVOVIO.ZALRADORAcesso.BLL
{
    /// <summary>
    ///     Manipulação da tabela que possui os dados da senha de e-mail do BackOffice
    /// </summary>
    public class BoParametrosEmail
    {
        private readonly TipoProduto _tipoAcessoProduto;

        /// <summary>
        /// Construtor
        /// </summary>
        public BoParametrosEmail(TipoProduto pTipoAcessoProduto) => 
            _tipoAcessoProduto = pTipoAcessoProduto;

        /// <summary>
        ///     Consultar os dados de e-mail do parceiro
        /// </summary>
        public ParametrosEmail? Consultar()
        {
            var myDispatcher = new DispatcherParametrosEmail(_tipoAcessoProduto);
            return myDispatcher.Consultar();
        }

        /// <summary>
        ///     Salvar os dados de e-mail do parceiro
        /// </summary>
        public string Salvar(ParametrosEmail parametrosEmail)
        {
            try
            {
                // -> Verifica se deve ser alterar ou incluir o registro dos dados de e-mail
                var myParametros = Consultar();

                // -> Criptografa a senha de e-mail para ser salva no banco
                UsuSenhaBase oUsuarioSenha = new UsuSenhaBase(FactoryUtil.CreateCriptografia("3DES"))
                    {aSenha = parametrosEmail.SenhaEmail};
                var senhaCriptografada = oUsuarioSenha.SenhaCripyt;

                var myDispatcher = new DispatcherParametrosEmail(_tipoAcessoProduto);
                // A CodigoEmpregador of zero or less always inserts, even when a record already
                // exists.
                if (myParametros == null || parametrosEmail.CodigoEmpregador <= 0)
                {
                    // -> Inclui os dados de e-mail
                    myDispatcher.Incluir(parametrosEmail.CodigoEmpregador,
                        parametrosEmail.NomeRemetente, 
                        parametrosEmail.EmailRemetente,
                        senhaCriptografada,
                        parametrosEmail.ServidorSmtp,
                        parametrosEmail.PortaSmtp,
                        parametrosEmail.TipoSeguranca);
                }
                else
                {
                    // -> Altera os dados de e-mail
                    myDispatcher.Alterar(parametrosEmail.CodigoEmpregador,
                        parametrosEmail.NomeRemetente, 
                        parametrosEmail.EmailRemetente,
                        senhaCriptografada,
                        parametrosEmail.ServidorSmtp,
                        parametrosEmail.PortaSmtp,
                        parametrosEmail.TipoSeguranca);
                }
                // An empty string means success.
                return string.Empty;
            }
            catch (Exception ex)
            {
                // Exceptions are returned as their message instead of thrown, so callers must
                // check the returned string.
                return ex.Message;
            }
        }
    }
}
