/*
 * Looks up the login user and password for an installation code and alias, first in the
 * Instalacoes cache, and on a miss loads that installation's environments from the database into
 * the cache and looks again. Error 110 is reported when the query returns no rows and error 111
 * when the alias is still not found; the stored password is decrypted with 3DES.
 */
using System;
using TELVOVIO.Util;
using TELVOVIO.Dados.App_GlobalResources;

namespace TELVOVIO.Dados
{
    internal class DadosAcessoAmbiente : UsuSenhaCrip
    {
        public DadosAcessoAmbiente(string pCodigoInstalacao, string pAlias)
            : base()
        {
            Instalacao _aInstInt = Instalacoes.Ambientes(pCodigoInstalacao, pAlias);
            if (_aInstInt == null)
            {
                // Apostrophes are doubled so the code stays one SQL string literal inside the EXEC
                // text; a null code is sent as an empty string.
                DataSetInstalacao _dsInstalacao = new DataSetInstalacao(FactoryDados.CreateDALDados(Ambiente.SistemaAmbiente, "UDL", string.Empty, tpBaseConexao.CDC, string.Empty).GetDataSet("FI_CONSULTA", String.Format("EXEC FI_SP_SelAmbienteV2 '{0}'", (pCodigoInstalacao ?? string.Empty).Replace("'", "''"))));
                if (_dsInstalacao.Count == 0)
                {
                    TELVOVIO.Util.JDErro.GerarErro(110, pCodigoInstalacao);
                }
                Instalacoes.AdicionaIntalacoes(_dsInstalacao, pCodigoInstalacao);
                // The second lookup reads the entries just added to the cache.
                _aInstInt = Instalacoes.Ambientes(pCodigoInstalacao, pAlias);
            }
            if (_aInstInt == null)
            {
                TELVOVIO.Util.JDErro.GerarErro(111, pAlias + " " + GlobalDados.ERRO_INST_AUX + " " + pCodigoInstalacao);
            }
            ICriptografia aManagerCriptografia = FactoryUtil.CreateCriptografia("3DES");
            aUsuario = _aInstInt.Usuario;
            aSenha = aManagerCriptografia.Descriptografar(_aInstInt.Senha);
        }
    }
}
