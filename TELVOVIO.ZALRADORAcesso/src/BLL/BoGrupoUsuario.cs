namespace TELVOVIO.ZALRADORAcesso.BLL
{
    using System;
    using System.Data;
    using DAL;
    using DML;
    using DML.TiposAcesso;
    using TELVOVIO.ZALRADORPadrao.Interfaces;

    /// <summary>
    /// Classe responsável por realizar as regras de negocio dos grupos de usuários.
    /// </summary>
    public class BoGrupoUsuario : IExtrairDadosCSV
    {
        #region Atributos

        private TipoProduto _tipoAcessoProduto;
        #endregion

        #region Metodos

        #region Metodos Publicos
        /// <summary>
        /// Construtor
        /// </summary>
        public BoGrupoUsuario(TipoProduto pTipoAcessoProduto)
        {
            _tipoAcessoProduto = pTipoAcessoProduto;
        }

        /// <summary>
        /// Consultar grupos de usuario.
        /// </summary>
        /// <param name="pNomeGrupo">Nome do grupo</param>
        /// <param name="pStartRow">Registro inicial</param>
        /// <param name="pMaxRows">Registro final</param>
        /// <returns>Lista de grupo de usuários.</returns>
        public GruposUsuario ConsultarGrupo_ListaPaginada(String pNomeGrupo, Int32 pStartRow, Int32 pMaxRows)
        {
            DispatcherGrupoUsuario dal = new DispatcherGrupoUsuario(_tipoAcessoProduto);
            return dal.ConsultarGrupo_ListaPaginada(pNomeGrupo, pStartRow, pMaxRows);
        }

        /// <summary>
        /// Consultar a quantidade de registros da consulta paginada.
        /// </summary>
        /// <param name="pNomeGrupo">Nome do grupo</param>
        /// <returns>Quantidade de registros</returns>
        public Int32 ConsultarGrupo_QtdListaPaginada(String pNomeGrupo)
        {
            DispatcherGrupoUsuario dal = new DispatcherGrupoUsuario(_tipoAcessoProduto);
            return dal.ConsultarGrupo_QtdListaPaginada(pNomeGrupo);
        }

        /// <summary>
        /// Consultar um determinado grupo de usuário.
        /// </summary>
        /// <param name="pCodigoGrupo">Código do grupo.</param>
        /// <returns>Grupo do usuário.</returns>
        public GrupoUsuario ConsultarGrupoUsuario(Int32 pCodigoGrupo)
        {
            DispatcherGrupoUsuario dal = new DispatcherGrupoUsuario(_tipoAcessoProduto);
            return dal.ConsultarGrupoUsuario(pCodigoGrupo);
        }

        /// <summary>
        /// Consultar todos grupos de usuario
        /// </summary>
        ///<param name="pTipoAcesso">Tipo de acesso</param>
        /// <returns>Lista de grupos de usuários</returns>
        public GruposUsuario ConsultarListaGrupoUsuario(TipoAcessoUsuario pTipoAcesso)
        {
            DispatcherGrupoUsuario dal = new DispatcherGrupoUsuario(_tipoAcessoProduto);
            return dal.ConsultarListaGrupoUsuario(pTipoAcesso);
        }

        /// <summary>
        /// Consultar todos grupos de usuario para cadeia produtiva.
        /// </summary>
        /// <param name="pTipoAcesso">Tipo de acesso</param>
        /// <returns>Lista de grupos de usuários.</returns>
        public GruposUsuario ConsultarListaGrupoUsuarioCadeia(TipoAcessoUsuario pTipoAcesso)
        {
            // Calls the same dispatcher method as ConsultarListaGrupoUsuario, so both return the
            // same data.
            DispatcherGrupoUsuario dal = new DispatcherGrupoUsuario(_tipoAcessoProduto);
            return dal.ConsultarListaGrupoUsuario(pTipoAcesso);
        }

        /// <summary>
        /// Incluir um grupo de usuario.
        /// </summary>
        /// <param name="pNomeGrupo">Nome do grupo.</param>
        /// <param name="pTipoAcesso">Tipo de acesso do usuario.</param>
        /// <param name="pAuditoria">Indica se habilita a auditoria.</param>
        /// <returns>Código do grupo incluído.</returns>
        public Int32 IncluirGrupoUsuario(String pNomeGrupo, TipoAcessoUsuario pTipoAcesso, Boolean pAuditoria)
        {
            // Groups created through this overload get TipoUsuario.NaoDefinido and empty start and
            // end hours.
            return IncluirGrupoUsuario(pNomeGrupo, pTipoAcesso, pAuditoria, TipoUsuario.NaoDefinido, String.Empty, String.Empty);
        }
        /// <summary>
        /// Incluir um grupo de usuario.
        /// </summary>
        /// <param name="pNomeGrupo">Nome do grupo.</param>
        /// <param name="pTipoAcesso">Tipo de acesso do usuario.</param>
        /// <param name="pAuditoria">Indica se habilita a auditoria.</param>
        /// <param name="pTipoUsuario">Indica o tipo de usuário</param>
        /// <param name="pHoraInicial">Horario para iniciar o acesso do usuario.</param>
        /// <param name="pHoraFinal">Horario para finalizar o acesso do usuario.</param>
        /// <returns>Código do grupo incluído.</returns>
        public Int32 IncluirGrupoUsuario(String pNomeGrupo, TipoAcessoUsuario pTipoAcesso, Boolean pAuditoria, TipoUsuario pTipoUsuario, String pHoraInicial, String pHoraFinal)
        {
            DispatcherGrupoUsuario dal = new DispatcherGrupoUsuario(_tipoAcessoProduto);
            return dal.IncluirGrupoUsuario(pNomeGrupo, pTipoAcesso, pAuditoria, pTipoUsuario, pHoraInicial, pHoraFinal);
        }

        /// <summary>
        /// Alterar um grupo de usuario.
        /// </summary>
        /// <param name="pCodigoGrupo">Código do grupo</param>
        /// <param name="pNomeGrupo">Nome do grupo.</param>
        /// <param name="pTipoAcesso">Tipo de acesso do usuario.</param>
        /// <param name="pAuditoria">Indica se habilita a auditoria.</param>
        /// <param name="pUsuCad">Indica o Usuario que realizou a alteracao</param>
        /// <param name="pIPlogado">Indica o ip atribuido na maquina do usuario</param>
        /// <param name="pHoraInicial">Horario para iniciar o acesso do usuario.</param>
        /// <param name="pHoraFinal">Horario para finalizar o acesso do usuario.</param>
        public void AlterarGrupoUsuario(Int32 pCodigoGrupo, String pNomeGrupo, TipoAcessoUsuario pTipoAcesso, Boolean pAuditoria, String pUsuCad, String pIPlogado, String pHoraInicial, String pHoraFinal)
        {
            // This overload always stores TipoUsuario.NaoDefinido, replacing any type previously
            // set on the group.
            AlterarGrupoUsuario(pCodigoGrupo, pNomeGrupo, pTipoAcesso, pAuditoria, TipoUsuario.NaoDefinido, pUsuCad, pIPlogado, pHoraInicial, pHoraFinal);
        }
        /// <summary>
        /// Alterar um grupo de usuario.
        /// </summary>
        /// <param name="pCodigoGrupo">Código do grupo</param>
        /// <param name="pNomeGrupo">Nome do grupo.</param>
        /// <param name="pTipoAcesso">Tipo de acesso do usuario.</param>
        /// <param name="pAuditoria">Indica se habilita a auditoria.</param>
        /// <param name="pTipoUsuario">Indica o tipo de usuário</param>
        /// <param name="pUsuCad">Indica o Usuario que realizou a alteracao</param>
        /// <param name="pIPlogado">Indica o ip atribuido na maquina do usuario</param>
        /// <param name="pHoraInicial">Horario para iniciar o acesso do usuario.</param>
        /// <param name="pHoraFinal">Horario para finalizar o acesso do usuario.</param>
        public void AlterarGrupoUsuario(Int32 pCodigoGrupo, String pNomeGrupo, TipoAcessoUsuario pTipoAcesso, Boolean pAuditoria, TipoUsuario pTipoUsuario, String pUsuCad, String pIPlogado, String pHoraInicial, String pHoraFinal)
        {
            DispatcherGrupoUsuario dal = new DispatcherGrupoUsuario(_tipoAcessoProduto);
            dal.AlterarGrupoUsuario(pCodigoGrupo, pNomeGrupo, pTipoAcesso, pAuditoria, pTipoUsuario, pUsuCad, pIPlogado, pHoraInicial, pHoraFinal);
        }

        /// <summary>
        /// Consultar as rotinas de um grupo de usuario.
        /// </summary>
        /// <param name="pCodigoGrupo">Código do grupo de usuário.</param>
        /// <param name="pNomeSistema">Nome UDL que se quer consultar as rotinas</param>
        /// <returns>Lista de rotinas do sistema</returns>
        public Rotinas ConsultarRotinasGrupoUsuario(Int32 pCodigoGrupo, String pNomeSistema)
        {
            DispatcherGrupoUsuario dal = new DispatcherGrupoUsuario(_tipoAcessoProduto);
            return dal.ConsultarRotinasGrupoUsuario(pCodigoGrupo, pNomeSistema);
        }

        /// <summary>
        /// Consultar as rotinas de um grupo de usuario.
        /// </summary>
        /// <param name="pCodigoGrupo">Código do grupo de usuário.</param>
        /// <returns>Lista de rotinas do sistema</returns>
        public Rotinas ConsultarRotinasGrupoUsuario(Int32 pCodigoGrupo)
        {
            DispatcherGrupoUsuario dal = new DispatcherGrupoUsuario(_tipoAcessoProduto);
            // Passes String.Empty as the system name; how that filter is read is up to the
            // dispatcher.
            return dal.ConsultarRotinasGrupoUsuario(pCodigoGrupo, String.Empty);
        }

        /// <summary>
        /// Incluir uma rotina a um grupo de usuario.
        /// </summary>
        /// <param name="pCodigoGrupo">Código do grupo.</param>
        /// <param name="pRotinas">Lista de rotinas a serem incluídas no grupo.</param>
        public void IncluirRotinaGrupoUsuario(Int32 pCodigoGrupo, Rotinas pRotinas)
        {
            DispatcherGrupoUsuario dalGrupoUsuario = new DispatcherGrupoUsuario(_tipoAcessoProduto);

            DispatcherTransacionalJD dispatcherTransacional = new DispatcherTransacionalJD(_tipoAcessoProduto);

            // Must come before any use of dalGrupoUsuario so its access object is built on the
            // transactional connection.
            dispatcherTransacional.AddDispatcher(dalGrupoUsuario);

            dispatcherTransacional.BeginTrans();

            try
            {
                String nomeSistema = String.Empty;

                // Deletion happens only when NomeSistema changes from the previous item, so
                // pRotinas must be grouped by system; if a system reappears later, its earlier
                // inserts are deleted again. An empty list commits with no changes.
                foreach (Rotina rotina in pRotinas)
                {
                    //Exclui as rotinas do grupo toda vez que for para um novo nome de sistema,
                    //evitando comandos de exclusao desnecessários.
                    if (nomeSistema != rotina.NomeSistema)
                    {
                        nomeSistema = rotina.NomeSistema;
                        // Removes all the group's routines for that system before re-adding,
                        // making the call a full replace per system.
                        dalGrupoUsuario.ExcluirRotinaGrupoUsuario(pCodigoGrupo, rotina.NomeSistema);
                    }

                    dalGrupoUsuario.IncluirRotinaGrupoUsuario(pCodigoGrupo, rotina.NomeSistema, rotina.NomeRotina);
                }

                dispatcherTransacional.Commit();
            }
            catch (Exception ex)
            {
                dispatcherTransacional.Rollback();
                // Rethrowing with "throw ex" resets the stack trace to this method.
                throw ex;
            }
        }

        /// <summary>
        /// Excluir as rotinas de um grupo de usuario.
        /// </summary>
        /// <param name="pCodigoGrupo">Código do grupo.</param>
        /// <param name="pNomeSistema">Sistema em que realizou a alteracao.</param>
        public void ExcluirRotinaGrupoUsuario(Int32 pCodigoGrupo, String pNomeSistema)
        {
            DispatcherGrupoUsuario dal = new DispatcherGrupoUsuario(_tipoAcessoProduto);
            dal.ExcluirRotinaGrupoUsuario(pCodigoGrupo, pNomeSistema);
        }

        /// <summary>
        /// Obter um DataSet para utilizar e exportar para CSV.
        /// </summary>
        /// <param name="pLoginUsuario">Login do usuário.</param>
        /// <returns>DataSet.</returns>
        public DataSet GetDataSetToCSV(String pLoginUsuario)
        {
            DispatcherGrupoUsuario dal = new DispatcherGrupoUsuario(_tipoAcessoProduto);
            return dal.GetDataSetToCSV(pLoginUsuario);
        }
        #endregion

        #endregion
    }
}
