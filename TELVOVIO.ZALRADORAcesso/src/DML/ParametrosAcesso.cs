namespace TELVOVIO.ZALRADORAcesso.DML
{
    /// <summary>
    /// Parâmetros do ZALRADORAcesso (inativação de usuário e expiração de senha).
    /// </summary>
    public class ParametrosAcesso
    {
        public int? QuantidadeDiasInativacaoUsuario { get; set; }
        public int? DiasExpiracaoSenha { get; set; }
        public bool ExpiraSenhaPrimeiroAcesso { get; set; }
    }
}
