using System;
using NLog;
using TELVOVIO.Util;

namespace TELVOVIO.Dados
{
    /// <summary>
    /// Cria os objetos de acesso a dados (modelo de acesso direto) e guarda o logger da camada.
    /// </summary>
    public static class FactoryDados
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Logger usado pela camada de dados e pelo utilitário de criação de procedures.
        /// </summary>
        public static Logger Logger
        {
            get { return logger; }
        }

        public static void SetLogger(Logger pLogger)
        {
            logger = pLogger;
        }

        /// <summary>
        /// Acesso à base da UDL do sistema, usuário e senha pela recuperação padrão (MLIB_SECURITY.INI).
        /// </summary>
        public static IDALDados CreateDALDados(string pSistema)
        {
            return new DALDados(pSistema, string.Empty);
        }

        /// <summary>
        /// Acesso por código de instalação: o cadastro de instalações não faz parte desta versão,
        /// então só a UDL do sistema (sem código) é atendida.
        /// </summary>
        public static IDALDados CreateDALDados(string pSistema, string pCodigoInstalacao)
        {
            if (!string.IsNullOrEmpty(pCodigoInstalacao))
                throw new NotSupportedException("Acesso por código de instalação não disponível: " + pCodigoInstalacao);
            return CreateDALDados(pSistema);
        }

        /// <summary>
        /// Acesso pela UDL do sistema com o tipo de recuperação de usuário e senha informado; a
        /// base de um BackOffice (tabela de BackOffices) não faz parte desta versão.
        /// </summary>
        public static IDALDados CreateDALDados(string pSistema, string pTipoDeRecuperacaoUsuarioSenhaBase, string pCodigoBackOffice, tpBaseConexao pTpBase)
        {
            if (!string.IsNullOrEmpty(pCodigoBackOffice))
                throw new NotSupportedException("Acesso pela tabela de BackOffices não disponível: " + pCodigoBackOffice);
            return new DALDados(pSistema, pTipoDeRecuperacaoUsuarioSenhaBase);
        }

        /// <summary>
        /// Usuário e senha da base de dados. Informados pelo chamador, são usados como estão; vazios,
        /// a recuperação padrão lê o arquivo MLIB_SECURITY.INI (Ambiente.DirConfig).
        /// </summary>
        public static IUsuSenha CreateDadosUsu(string pUsuario, string pSenha, string pTipoDeRecuperacaoUsuarioSenhaBase)
        {
            if (!string.IsNullOrEmpty(pTipoDeRecuperacaoUsuarioSenhaBase))
                throw new NotSupportedException("Tipo de recuperação de usuário e senha não disponível: " + pTipoDeRecuperacaoUsuarioSenhaBase);
            return new UsuSenhaIni(pUsuario, pSenha);
        }
    }
}
