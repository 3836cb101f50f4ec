/*
 * Wraps one IDALDados instance and exposes it as a set of record operations, each forwarding a
 * procedure name and its argument array to ExecuteCmd, GetDataSet or ExecuteCmdSemValidacao. The
 * constructors either reuse an IDALDados handed in, such as the shared one a
 * DispatcherTransacionalJD sets on dispatchers, or build a new one through FactoryDados from the
 * UDL and the other connection arguments.
 */
using System;
using System.Data;

namespace TELVOVIO.ZALRADORAcesso.DAL
{
    using TELVOVIO.Dados;
    using TELVOVIO.ZALRADORPadrao;

    internal class BaseTabelas
    {
        #region Atributos
        internal IDALDados dados;
        #endregion

        public BaseTabelas(String pNomeUDL)
        {
            dados = FactoryDados.CreateDALDados(pNomeUDL);
        }

        public BaseTabelas(IDALDados pDados, string pNomeUDL)
        {
            // A non-null pDados is kept, so this object's commands run on that connection and
            // inside any transaction begun on it; null falls back to a fresh instance.
            if (pDados != null)
                dados = pDados;
            else
                dados = FactoryDados.CreateDALDados(pNomeUDL);
        }

        public BaseTabelas(IDALDados pDados, string uDL, string pCodInstalacao)
        {
            if (pDados != null)
                dados = pDados;
            else
                dados = FactoryDados.CreateDALDados(uDL, pCodInstalacao);
        }

        public BaseTabelas(IDALDados pDados, string pNomeSistema, string pTipoDeRecuperacaoUsuarioSenhaBase, String pCodigoBackOffice, tpBaseConexao pTpBase)
        {
            if (pDados != null)
                dados = pDados;
            else
                dados = FactoryDados.CreateDALDados(pNomeSistema, pTipoDeRecuperacaoUsuarioSenhaBase, pCodigoBackOffice, pTpBase);
        }

        public Boolean GravarRegistro(String pRequisicao, ref object[] pChave)
        {
            // Returns true exactly when ExecuteCmd returns zero; any other value gives false.
            if (dados.ExecuteCmd(pRequisicao, ref pChave) == 0)
                return true;
            else
                return false;
        }

        public DataSet ObterRegistros(String pRequisicao, ref object[] pChave)
        {
            return dados.GetDataSet(pRequisicao, ref pChave);
        }

        public Int32 ExecutarRequisicao(String pRequisicao, ref object[] pChave)
        {
            return dados.ExecuteCmd(pRequisicao, ref pChave);
        }

        public void ExecutarRequisicao(String pRequisicao, String[] pParamName, ref object[] pValor, DbType[] pTipos, ParameterDirection[] pDirection)
        {
            dados.ExecuteCmdSemValidacao(pRequisicao, pParamName, ref pValor, pTipos, pDirection);
        }

        public Boolean VerificarExistenciaDeRegistro(String pRequisicao, ref object[] pChave)
        {
            return dados.ExecuteCmd(pRequisicao, ref pChave) == 0;
        }

        /// <summary>
        /// pChave is passed by value here, so a replacement array assigned by ExecuteCmd stays
        /// local, though writes into its elements still reach the caller's array.
        /// </summary>
        public Boolean ExcluirRegistro(String pRequisicao, object[] pChave)
        {
            return dados.ExecuteCmd(pRequisicao, ref pChave) == 0;
        }

        public Int32 AlterarRegistro(String pRequisicao, ref object[] pChave)
        {
            return dados.ExecuteCmd(pRequisicao, ref pChave);
        }
    }
}
