using System;
using System.Data;
using System.Data.Common;
using Microsoft.Data.SqlClient;
using MySqlConnector;

namespace TELVOVIO.Dados
{
    /// <summary>
    /// Acesso direto à base de dados da UDL do sistema. O cliente ADO.NET segue Ambiente.TipoBanco
    /// (SQL: Microsoft.Data.SqlClient; MySQL: MySqlConnector). A conexão é aberta a cada chamada,
    /// salvo entre BeginTrans e Commit/Rollback, quando todas as chamadas usam a mesma conexão e
    /// transação.
    /// </summary>
    public class DALDados : IDALDados
    {
        /// <summary>
        /// Quantidade de segundos de timeout do comando.
        /// </summary>
        public int CMD_TIMEOUT = 90;

        private readonly tpCliDB tipoBanco;
        private readonly string stringConexao;
        private DbConnection conexao;
        private DbTransaction transacao;

        public DALDados(string pSistema, string pTipoDeRecuperacaoUsuarioSenhaBase)
        {
            tipoBanco = Ambiente.TipoBanco;
            stringConexao = new DadosParaAcessoUDL(pSistema, pTipoDeRecuperacaoUsuarioSenhaBase, tipoBanco).StringConexao();
        }

        private DbProviderFactory Fabrica
        {
            get { return tipoBanco == tpCliDB.MySQL ? MySqlConnectorFactory.Instance : SqlClientFactory.Instance; }
        }

        public int ExecuteCmd(string pProcName, ref object[] pValor)
        {
            try
            {
                DbCommand cmd = ComandoPosicional(pProcName, pValor);
                cmd.ExecuteNonQuery();
                return CopiarSaidas(cmd, pValor);
            }
            finally
            {
                Fechar();
            }
        }

        public DataSet GetDataSet(string pProcName, ref object[] pValor)
        {
            try
            {
                DbCommand cmd = ComandoPosicional(pProcName, pValor);
                DataSet ds = new DataSet();
                DbDataAdapter adaptador = Fabrica.CreateDataAdapter();
                adaptador.SelectCommand = cmd;
                adaptador.Fill(ds);
                CopiarSaidas(cmd, pValor);
                return ds;
            }
            finally
            {
                Fechar();
            }
        }

        public void ExecuteCmdSemValidacao(string pProcName, string[] pParamName, ref object[] pValor, DbType[] pTipo, ParameterDirection[] pDirecao)
        {
            try
            {
                DbCommand cmd = CriarComando(pProcName, CommandType.StoredProcedure);
                for (int i = 0; i < pParamName.Length; i++)
                {
                    DbParameter p = cmd.CreateParameter();
                    p.ParameterName = pParamName[i];
                    p.DbType = pTipo[i];
                    p.Direction = pDirecao[i];
                    p.Value = pValor[i] ?? DBNull.Value;
                    cmd.Parameters.Add(p);
                }
                cmd.ExecuteNonQuery();
                CopiarSaidas(cmd, pValor);
            }
            finally
            {
                Fechar();
            }
        }

        /// <summary>
        /// Executa um texto SQL (script) sem parâmetros; pChave identifica o comando no log.
        /// </summary>
        public void ExecuteCmd2(string pChave, string pSql)
        {
            try
            {
                FactoryDados.Logger.Trace("Executando {0}", pChave);
                CriarComando(pSql, CommandType.Text).ExecuteNonQuery();
            }
            finally
            {
                Fechar();
            }
        }

        /// <summary>
        /// Verifica se o objeto existe na base; pXType segue o xtype do sysobjects ("P" = procedure).
        /// </summary>
        public bool ExisteObjetoAlias(string pNameObject, string pXType)
        {
            try
            {
                DbCommand cmd;
                if (tipoBanco == tpCliDB.MySQL)
                {
                    cmd = CriarComando("SELECT COUNT(*) FROM information_schema.ROUTINES WHERE ROUTINE_SCHEMA = DATABASE() AND ROUTINE_NAME = @nome AND ROUTINE_TYPE = @tipo", CommandType.Text);
                    AdicionarParametro(cmd, "@tipo", pXType.Trim() == "P" ? "PROCEDURE" : "FUNCTION");
                }
                else
                {
                    cmd = CriarComando("SELECT COUNT(*) FROM sysobjects WHERE name = @nome AND xtype = @tipo", CommandType.Text);
                    AdicionarParametro(cmd, "@tipo", pXType);
                }
                AdicionarParametro(cmd, "@nome", pNameObject);
                return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }
            finally
            {
                Fechar();
            }
        }

        /// <summary>
        /// Exclui a procedure, se existir.
        /// </summary>
        public void RemoverProcedure(string pNome)
        {
            string nome = tipoBanco == tpCliDB.MySQL ? "`" + pNome.Replace("`", "``") + "`" : "[" + pNome.Replace("]", "]]") + "]";
            ExecuteCmd2(pNome, "DROP PROCEDURE IF EXISTS " + nome);
        }

        /// <summary>
        /// Parâmetros da procedure (nome, tipo e direção), na ordem declarada, como a base os informa.
        /// </summary>
        public DbParameter[] ObterParametros(string pProcName)
        {
            try
            {
                DbCommand cmd = CriarComando(pProcName, CommandType.StoredProcedure);
                DerivarParametros(cmd);
                DbParameter[] parametros = new DbParameter[cmd.Parameters.Count];
                cmd.Parameters.CopyTo(parametros, 0);
                return parametros;
            }
            finally
            {
                Fechar();
            }
        }

        public void BeginTrans()
        {
            Abrir();
            transacao = conexao.BeginTransaction();
        }

        public void Commit()
        {
            transacao.Commit();
            EncerrarTransacao();
        }

        public void Rollback()
        {
            transacao.Rollback();
            EncerrarTransacao();
        }

        private void EncerrarTransacao()
        {
            transacao.Dispose();
            transacao = null;
            Fechar();
        }

        private void Abrir()
        {
            if (conexao != null)
                return;
            conexao = Fabrica.CreateConnection();
            conexao.ConnectionString = stringConexao;
            conexao.Open();
        }

        /// <summary>
        /// Fecha a conexão, a menos que haja transação aberta.
        /// </summary>
        private void Fechar()
        {
            if (transacao != null || conexao == null)
                return;
            conexao.Dispose();
            conexao = null;
        }

        private DbCommand CriarComando(string pTexto, CommandType pTipo)
        {
            Abrir();
            DbCommand cmd = conexao.CreateCommand();
            cmd.CommandText = pTexto;
            cmd.CommandType = pTipo;
            cmd.CommandTimeout = CMD_TIMEOUT;
            cmd.Transaction = transacao;
            return cmd;
        }

        private static void AdicionarParametro(DbCommand cmd, string pNome, object pValor)
        {
            DbParameter p = cmd.CreateParameter();
            p.ParameterName = pNome;
            p.Value = pValor;
            cmd.Parameters.Add(p);
        }

        private void DerivarParametros(DbCommand cmd)
        {
            if (tipoBanco == tpCliDB.MySQL)
                MySqlCommandBuilder.DeriveParameters((MySqlCommand)cmd);
            else
                SqlCommandBuilder.DeriveParameters((SqlCommand)cmd);
        }

        /// <summary>
        /// Comando da procedure com os parâmetros da base; os valores seguem a ordem dos
        /// parâmetros, sem contar o de retorno.
        /// </summary>
        private DbCommand ComandoPosicional(string pProcName, object[] pValor)
        {
            DbCommand cmd = CriarComando(pProcName, CommandType.StoredProcedure);
            DerivarParametros(cmd);
            int i = 0;
            foreach (DbParameter p in cmd.Parameters)
            {
                if (p.Direction != ParameterDirection.ReturnValue)
                    p.Value = pValor[i++] ?? DBNull.Value;
            }
            return cmd;
        }

        /// <summary>
        /// Copia os valores de saída para pValor, na ordem dos parâmetros, e devolve o código de
        /// retorno da procedure (0 quando a base não tem código de retorno).
        /// </summary>
        private static int CopiarSaidas(DbCommand cmd, object[] pValor)
        {
            int retorno = 0;
            int i = 0;
            foreach (DbParameter p in cmd.Parameters)
            {
                if (p.Direction == ParameterDirection.ReturnValue)
                {
                    retorno = Convert.ToInt32(p.Value);
                    continue;
                }
                if (p.Direction != ParameterDirection.Input)
                    pValor[i] = p.Value;
                i++;
            }
            return retorno;
        }
    }
}
