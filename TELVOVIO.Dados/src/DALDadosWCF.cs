/*
 * Gives data access through a remote WCF data service: each call borrows a pooled channel from
 * ServiceFactory, forwards a procedure call, SQL text or transaction step to
 * channel.ServerDALDados and returns what the service sends back. Open and Close keep a nesting
 * count, so the channel is fetched and re-initialised with the stored parametros only when that
 * count rises from zero, and handed back when it drops to zero outside a transaction. Most calls
 * retry once after a connection-level error that ServiceFactory.TratarException recognises. Write
 * commands first send an audit script built from the web session, and BeginTrans must precede
 * Commit or Rollback, which use the channel it holds.
 */
namespace TELVOVIO.Dados
{
    using TELVOVIO.Dados.Infraestrutura;
    using TELVOVIO.Modulos.DML;
    using TELVOVIO.Util;
    using System;
    using System.Data;
    using System.Text;
    using System.Web;

    /// <summary>
    /// All state is per instance: the channel reference, open count and transaction flag are plain
    /// fields with no locking, so every call on one instance works through the same channel
    /// reference.
    /// </summary>
    public class DALDadosWCF : DALDadosRegraAcesso, IDALDadosAuditoria, IDALDados, IDadosParaLogin
    {
        /// <summary>
        /// Number of Open calls not yet matched by Close. The channel is fetched when this goes
        /// from 0 to 1 and released when it returns to 0. Example: BeginTrans leaves it at 1, a
        /// GetDataSet inside the transaction raises it to 2 and lowers it back to 1, so the same
        /// channel is kept.
        /// </summary>
        private int qtdopen = 0;
        /// <summary>
        /// Set by a successful BeginTrans and cleared by Commit or Rollback; while it is true,
        /// Close never releases the channel, even at count 0.
        /// </summary>
        private bool temTransacao = false;

        /// <summary>
        /// Copied into parametros.TimeOut only in the constructors, so changing it later affects
        /// only the ExecuteCmd overloads that pass CMD_TIMEOUT explicitly.
        /// </summary>
        public int CMD_TIMEOUT = 90; //quantidade de segundos de timeout do comando
        /// <summary>
        /// Total attempts per call, not extra retries: with 2, a call whose first try hits a
        /// connection error runs once more and rethrows if the second try also fails.
        /// </summary>
        private int NrMaxExec = 2;

        /// <summary>
        /// Kept for the life of the instance so that each reconnect from Open re-sends the same
        /// system, installation, base and timeout settings.
        /// </summary>
        private TELVOVIO.Dados.ServiceDados.Parametros parametros = null;
        /// <summary>
        /// Channel currently borrowed from the pool; every fetch reassigns it, so after a reconnect
        /// it may refer to a different channel object.
        /// </summary>
        private ServiceChannel channel = null;
        private static object objetoSincWCF = new object();

        #region CONSTRUTOR

        /// <summary>
        /// Only the system alias is set; CodigoInstalacao is not assigned here, and if it stays
        /// null or empty the pool key is the alias plus _0.
        /// </summary>
        public DALDadosWCF(string Sistema) : base(Sistema)
        {
            try
            {
                parametros = new TELVOVIO.Dados.ServiceDados.Parametros();
                parametros.Sistema = Sistema;
                parametros.TiposDeRecuperacaoParametrosBase = string.Empty;
                parametros.TimeOut = CMD_TIMEOUT;

                // Connects immediately, so a bad alias or an unreachable service fails the
                // constructor rather than the first query.
                IniciarConexao(parametros);
            }
            catch
            {
                throw;
            }
            finally
            {
                // Runs on success and on failure: the channel taken by IniciarConexao goes back to
                // the pool, or is aborted if faulted. qtdopen is still 0, so the first Open
                // fetches a channel again and re-sends parametros.
                TELVOVIO.Dados.ServiceFactory.CloseInstance(channel);
            }
        }

        /// <summary>
        /// Construtor para forçar que o trecho buscado no BD TELVOVIO.Banco..GS_PARAMETRO seja de hierarquias diferentes.
        /// ex:
        /// pTiposDeRecuperacaoParametrosBase = "1,10" traz para o objeto Parametros(com os filhos dele), os parametros do BD do tipo da hierarquia 1, e do tipo 10
        /// </summary>
        /// <param name="Sistema">Ex: "SELIC$FI"</param>
        /// <param name="pTiposDeRecuperacaoParametrosBase">Ex: "1,10"</param>
        public DALDadosWCF(string Sistema, string pTiposDeRecuperacaoParametrosBase, tpCliDB pTpServidorBase) : base(Sistema)
        {
            try
            {
                parametros = new TELVOVIO.Dados.ServiceDados.Parametros();
                parametros.Sistema = Sistema;
                parametros.TiposDeRecuperacaoParametrosBase = pTiposDeRecuperacaoParametrosBase;
                // The enum is sent by the name ToString returns, because Parametros carries it as
                // text.
                parametros.TpCliDB = pTpServidorBase.ToString();
                parametros.TimeOut = CMD_TIMEOUT;

                IniciarConexao(parametros);
            }
            catch
            {
                throw;
            }
            finally
            {
                TELVOVIO.Dados.ServiceFactory.CloseInstance(channel);
            }
        }


        /// <summary>
        /// Construtor que informa o código de instalação.
        /// </summary>
        /// <param name="Sistema">Ex: "SELIC$FI"</param>
        /// <param name="pCodigoInstalacao">Código de instalação</param>
        public DALDadosWCF(string Sistema, string pCodigoInstalacao) : base(Sistema)
        {
            try
            {
                parametros = new TELVOVIO.Dados.ServiceDados.Parametros();
                parametros.Sistema = Sistema;
                // A non-empty installation code becomes part of the pool key, so instances for
                // different installations do not share channels.
                parametros.CodigoInstalacao = pCodigoInstalacao;
                parametros.TiposDeRecuperacaoParametrosBase = string.Empty;
                parametros.TimeOut = CMD_TIMEOUT;

                IniciarConexao(parametros);
            }
            catch
            {
                throw;
            }
            finally
            {
                TELVOVIO.Dados.ServiceFactory.CloseInstance(channel);
            }
        }

        /// <summary>
        /// Construtor para forçar que o trecho buscado no BD TELVOVIO.Banco..GS_PARAMETRO seja de hierarquias diferentes.
        /// </summary>
        /// <param name="Sistema">Ex: "SELIC$FI"</param>
        /// <param name="pTiposDeRecuperacaoParametrosBase">Ex: "1,10"</param>
        /// <param name="pCodigoBack">Código do Back no Banco</param>
        public DALDadosWCF(string Sistema, string pTiposDeRecuperacaoParametrosBase, string pCodigoBack, tpBaseConexao pTpBase) : base(Sistema)
        {
            try
            {
                parametros = new TELVOVIO.Dados.ServiceDados.Parametros();
                parametros.Sistema = Sistema;
                parametros.TiposDeRecuperacaoParametrosBase = pTiposDeRecuperacaoParametrosBase;
                parametros.CodigoBack = pCodigoBack;
                // TipoBase also travels as the enum's name.
                parametros.TipoBase = pTpBase.ToString();
                parametros.TimeOut = CMD_TIMEOUT;

                IniciarConexao(parametros);
            }
            catch
            {
                throw;
            }
            finally
            {
                TELVOVIO.Dados.ServiceFactory.CloseInstance(channel);
            }
        }

        /// <summary>
        /// Construtor para forçar que o trecho buscado no BD TELVOVIO.Banco..GS_PARAMETRO seja de hierarquias diferentes.
        /// </summary>
        /// <param name="Sistema">Ex: "SELIC$FI"</param>
        /// <param name="pTiposDeRecuperacaoParametrosBase">Ex: "1,10"</param>
        /// <param name="pCodigoBack">Código do Back no Banco</param>
        public DALDadosWCF(string Sistema, string pTiposDeRecuperacaoParametrosBase, string pCodigoBack, tpBaseConexao pTpBase, string pCodigoInstalacao) : base(Sistema)
        {
            try
            {
                parametros = new TELVOVIO.Dados.ServiceDados.Parametros();
                parametros.Sistema = Sistema;
                parametros.TiposDeRecuperacaoParametrosBase = pTiposDeRecuperacaoParametrosBase;
                parametros.CodigoBack = pCodigoBack;
                parametros.TipoBase = pTpBase.ToString();
                parametros.CodigoInstalacao = pCodigoInstalacao;
                parametros.TimeOut = CMD_TIMEOUT;

                IniciarConexao(parametros);
            }
            catch
            {
                throw;
            }
            finally
            {
                TELVOVIO.Dados.ServiceFactory.CloseInstance(channel);
            }

        }

        #endregion CONSTRUTOR

        /// <summary>
        /// Borrows a channel for the system and installation and asks the service to set up its
        /// connection with parametros. On a connection-level error TratarException flags the
        /// channel for reset, so the second GetInstance discards the pool, waits and hands out a
        /// fresh channel. That second attempt is not wrapped in a try, so its failure propagates. A
        /// service fault carrying ErroWCF reaches the caller as the plain Exception that
        /// TratarException throws.
        /// </summary>
        private void IniciarConexao(TELVOVIO.Dados.ServiceDados.Parametros parametros)
        {
            try
            {
                channel = ServiceFactory.GetInstance(parametros.Sistema, parametros.CodigoInstalacao);
                channel.ServerDALDados.IniciarConexao(parametros);
            }
            catch (Exception ex)
            {
                if (TELVOVIO.Dados.ServiceFactory.TratarException(ex,channel))
                {
                    channel = ServiceFactory.GetInstance(parametros.Sistema, parametros.CodigoInstalacao);
                    channel.ServerDALDados.IniciarConexao(parametros);
                }
                else
                {
                    throw;
                }
            }
        }

        #region METODOS WCF

        #region METODOS

        /// <summary>
        /// Same pattern in every remote call below: Open, call, and Close in finally even on
        /// return. After a connection error the finally brings the count to 0, so the next Open in
        /// the loop fetches and re-initialises a channel. Example: first try throws
        /// EndpointNotFoundException, NrExec 1 &lt; 2, loop; second try throws again, NrExec is 2,
        /// rethrown.
        /// </summary>
        public string StringConexao()
        {
            int NrExec = 0;

            while (true)
            {
                NrExec++;
                try
                {
                    Open();
                    return channel.ServerDALDados.StringConexao();
                }
                catch (Exception Ex)
                {
                    if (TELVOVIO.Dados.ServiceFactory.TratarException(Ex,channel))
                    {
                        // continue still runs the finally block first, so the channel is released
                        // before the next pass reopens it.
                        if (NrExec < NrMaxExec) continue;
                        throw;
                    }
                    else
                    {
                        throw;
                    }
                }
                finally
                {
                    Close();
                }
            }
        }

        public VersaoSql ObterVersaoSQL()
        {
            int NrExec = 0;

            while (true)
            {
                NrExec++;
                try
                {
                    Open();
                    return (VersaoSql)channel.ServerDALDados.ObterVersaoSQL();
                }
                catch (Exception Ex)
                {
                    if (TELVOVIO.Dados.ServiceFactory.TratarException(Ex,channel))
                    {
                        if (NrExec < NrMaxExec) continue;
                        throw;
                    }
                    else
                    {
                        throw;
                    }
                }
                finally
                {
                    Close();
                }
            }
        }

        public bool ExisteObjetoAlias(string pNameObject, string pXType)
        { //verifica se existe objeto no para o alias configurado (checa no allias JD_ADM..PESSOA)
            int NrExec = 0;

            while (true)
            {
                NrExec++;
                try
                {
                    Open();
                    return channel.ServerDALDados.ExisteObjetoAlias(pNameObject, pXType);
                }
                catch (Exception Ex)
                {
                    if (TELVOVIO.Dados.ServiceFactory.TratarException(Ex, channel))
                    {
                        if (NrExec < NrMaxExec) continue;
                        throw;
                    }
                    else
                    {
                        throw;
                    }
                }
                finally
                {
                    Close();
                }
            }
        }

        #region METODOS SELECT
        // para select de multiplas linhas
        public DataSet GetDataSet(string pProcName)
        {
            // With no parameters, this goes through the explicit-metadata overload, which passes
            // null as the direction array to the service.
            return GetDataSet(pProcName,
                                new string[] { },
                                new object[] { },
                                new DbType[] { }
                                    );
        }

        public DataSet GetDataSet(string pProcName, string[] pParamName, object[] pValor, DbType[] pTipo)
        {
            // The core overload writes the returned values into this method's own pValor
            // parameter, so the caller's variable does not see output values.
            return GetDataSet(pProcName, pParamName, ref pValor, pTipo, null);
        }

        public DataSet GetDataSet(string pProcName, string pParamName, object pValor, DbType pTipo)
        {

            return GetDataSet(pProcName,
                                new string[] { pParamName },
                                new object[] { pValor },
                                new DbType[] { pTipo }
                                    );
        }

        /// <summary>
        /// The one-element value array is local to this method, so an output value the service
        /// returns is not handed back to the caller.
        /// </summary>
        public DataSet GetDataSet(string pProcName, string pParamName, object pValor, DbType pTipo, ParameterDirection pDirecao)
        {
            object[] pValorLocal = new object[] { pValor };

            return GetDataSet(pProcName,
                                new string[] { pParamName },
                                ref pValorLocal,
                                new DbType[] { pTipo },
                                new ParameterDirection[] { pDirecao }
                                    );
        }

        /// <summary>
        /// Sends pValor inside a Chaves wrapper so the service can return output parameters, which
        /// are copied back into pValor.
        /// </summary>
        public DataSet GetDataSet(string pProcName, string[] pParamName, ref object[] pValor, DbType[] pTipo, ParameterDirection[] pDirecao)
        {
            int NrExec = 0;

            while (true)
            {
                NrExec++;
                try
                {
                    Open();

                    TELVOVIO.Dados.ServiceDados.Chaves pChaves = new TELVOVIO.Dados.ServiceDados.Chaves() { Valor = pValor };
                    DataSet _return = channel.ServerDALDados.GetDataSet_8(pProcName, pParamName, ref pChaves, pTipo, pDirecao);
                    pValor = pChaves.Valor;
                    return _return;
                }
                catch (Exception Ex)
                {
                    if (TELVOVIO.Dados.ServiceFactory.TratarException(Ex,channel))
                    {
                        if (NrExec < NrMaxExec) continue;
                        throw;
                    }
                    else
                    {
                        throw;
                    }
                }
                finally
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Names, types and directions are resolved from the procedure definition by the ref
        /// overload; its copied-back values replace only this method's local reference.
        /// </summary>
        public DataSet GetDataSet(string pProcName, object[] pValor)
        {
            // seus parâmetros aparecerão na mesma ordem da SP
            return GetDataSet(pProcName, ref pValor);
        }


        /// <summary>
        /// A single value becomes a one-element array, so it binds to the first parameter the
        /// procedure rule lists.
        /// </summary>
        public DataSet GetDataSet(string pProcName, object pValor)
        {
            return GetDataSet(pProcName, new object[] { pValor });
        }


        // método que apanha os parâmetros de retorno na sp
        // parâmetros de retorno vem como name@, ou @retorno@
        // também executa a sp ***
        public DataSet GetDataSet(string pProcName, ref object[] pValor)
        {
            int NrExec = 0;

            while (true)
            {
                NrExec++;
                try
                {
                    Open();

                    // The arrays are sized by the number of values, so the procedure's rule must
                    // not list more parameters than pValor holds; any extra slots keep their
                    // default values.
                    string[] Names = new string[pValor.Length];
                    DbType[] Tipos = new DbType[pValor.Length];
                    ParameterDirection[] Direcoes = new ParameterDirection[pValor.Length];


                    // funcao que preenche parameters 
                    PreecherParameterXML(pProcName, ref Names, ref Tipos, ref Direcoes, pValor);

                    TELVOVIO.Dados.ServiceDados.Chaves pChaves = new TELVOVIO.Dados.ServiceDados.Chaves();
                    pChaves.Valor = pValor;

                    // Unlike the command overloads, no audit script is sent before a select.
                    DataSet _return = channel.ServerDALDados.GetDataSet_8(pProcName, Names, ref pChaves, Tipos, Direcoes);

                    pValor = pChaves.Valor;

                    return _return;
                }
                catch (Exception Ex)
                {
                    if (TELVOVIO.Dados.ServiceFactory.TratarException(Ex,channel))
                    {
                        if (NrExec < NrMaxExec) continue;
                        throw;
                    }
                    else
                    {
                        throw;
                    }
                }
                finally
                {
                    Close();
                }
            }
        }

        public DataSet GetDataSet(string pProcName, ref object[] pValor, int pTimeOut)
        {
            throw new Exception(TELVOVIO.Dados.App_GlobalResources.GlobalDados.ERRO_GERAL_METODO_NAO_IMPLEMENTADO);
        }

        /// <summary>
        /// Sends the key and the raw SQL text as given, with no parameter metadata and no audit
        /// script.
        /// </summary>
        public DataSet GetDataSet(string pChave, string pSql)
        {
            int NrExec = 0;

            while (true)
            {
                NrExec++;
                try
                {
                    Open();
                    return channel.ServerDALDados.GetDataSet_4(pChave, pSql);
                }
                catch (Exception Ex)
                {
                    if (TELVOVIO.Dados.ServiceFactory.TratarException(Ex,channel))
                    {
                        if (NrExec < NrMaxExec) continue;
                        throw;
                    }
                    else
                    {
                        throw;
                    }
                }
                finally
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Makes the same service call, GetDataSet_4, with the same arguments as GetDataSet(pChave,
        /// pSql).
        /// </summary>
        public DataSet GetDataSet2(string pChave, string pSql)
        {
            int NrExec = 0;

            while (true)
            {
                NrExec++;
                try
                {
                    Open();
                    return channel.ServerDALDados.GetDataSet_4(pChave, pSql);
                }
                catch (Exception Ex)
                {
                    if (TELVOVIO.Dados.ServiceFactory.TratarException(Ex,channel))
                    {
                        if (NrExec < NrMaxExec) continue;
                        throw;
                    }
                    else
                    {
                        throw;
                    }
                }
                finally
                {
                    Close();
                }
            }
        }

        #endregion METODOS SELECT

        #region COMANDO SQL

        /// <summary>
        /// Scalar execution with parameter metadata taken from the procedure definition. The audit
        /// context is sent before the command. Output values are copied back into pValor.
        /// </summary>
        public int ExecuteScalar(string pProcName, ref object[] pValor, out object pResultado)
        {
            int NrExec = 0;

            while (true)
            {
                NrExec++;
                try
                {
                    Open();

                    string[] Names = new string[pValor.Length];
                    DbType[] Tipos = new DbType[pValor.Length];
                    ParameterDirection[] Direcoes = new ParameterDirection[pValor.Length];

                    // funcao que preenche parameters 
                    PreecherParameterXML(pProcName, ref Names, ref Tipos, ref Direcoes, pValor);

                    TELVOVIO.Dados.ServiceDados.Chaves pChaves = new TELVOVIO.Dados.ServiceDados.Chaves();
                    pChaves.Valor = pValor;

                    // Rebuilt on every attempt, so a retry sends the audit script again on the new
                    // channel before running the command again.
                    string pContextoAuditoria = GerarContextoAuditoria();

                    // Empty when there is no web context or auditing is off; then only the command
                    // itself is sent.
                    if (!string.IsNullOrWhiteSpace(pContextoAuditoria))
                        channel.ServerDALDados.ExecuteCmd2("FI_CMD2", pContextoAuditoria);

                    // Returns the service's integer result; the scalar value comes back separately
                    // through pResultado.
                    int _return = channel.ServerDALDados.ExecuteScalar_2(pProcName, Names, ref pChaves, out pResultado, Tipos, Direcoes);
                    pValor = pChaves.Valor;
                    return _return;
                }
                catch (Exception Ex)
                {
                    if (TELVOVIO.Dados.ServiceFactory.TratarException(Ex,channel))
                    {
                        if (NrExec < NrMaxExec) continue;
                        throw;
                    }
                    else
                    {
                        throw;
                    }
                }
                finally
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Names, types and directions come from the caller and are sent as arrays in parallel with
        /// pValor.
        /// </summary>
        public int ExecuteScalar(string pProcName, string[] pParamName, ref object[] pValor, DbType[] pTipo, ParameterDirection[] pDirecao, out object pResultado)
        {
            int NrExec = 0;

            while (true)
            {
                NrExec++;
                try
                {
                    Open();

                    TELVOVIO.Dados.ServiceDados.Chaves pChaves = new TELVOVIO.Dados.ServiceDados.Chaves();
                    pChaves.Valor = pValor;

                    string pContextoAuditoria = GerarContextoAuditoria();

                    if (!string.IsNullOrWhiteSpace(pContextoAuditoria))
                        channel.ServerDALDados.ExecuteCmd2("FI_CMD2", pContextoAuditoria);


                    int _return= channel.ServerDALDados.ExecuteScalar_2(pProcName, pParamName, ref pChaves, out pResultado, pTipo, pDirecao);
                    pValor = pChaves.Valor;
                    return _return;
                }
                catch (Exception Ex)
                {
                    if (TELVOVIO.Dados.ServiceFactory.TratarException(Ex,channel))
                    {
                        if (NrExec < NrMaxExec) continue;
                        throw;
                    }
                    else
                    {
                        throw;
                    }
                }
                finally
                {
                    Close();
                }
            }
        }

        public int ExecuteCmd(string pProcName, string[] pParamName, ref object[] pValor, DbType[] pTipo, ParameterDirection[] pDirecao)
        {
            // Uses the instance timeout, 90 unless CMD_TIMEOUT was changed.
            return ExecuteCmd(pProcName, pParamName, ref pValor, pTipo, pDirecao, CMD_TIMEOUT);
        }

        public int ExecuteCmd(string pProcName, string[] pParamName, ref object[] pValor, DbType[] pTipo, ParameterDirection[] pDirecao, int timeOut)
        {
            int NrExec = 0;

            while (true)
            {
                NrExec++;
                try
                {
                    Open();

                    TELVOVIO.Dados.ServiceDados.Chaves pChaves = new TELVOVIO.Dados.ServiceDados.Chaves();
                    pChaves.Valor = pValor;

                    string pContextoAuditoria = GerarContextoAuditoria();

                    if (!string.IsNullOrWhiteSpace(pContextoAuditoria))
                        channel.ServerDALDados.ExecuteCmd2("FI_CMD2", pContextoAuditoria);

                    // timeOut applies to this call only and is separate from the
                    // parametros.TimeOut sent when the connection was set up.
                    int _return = channel.ServerDALDados.ExecuteCmd_4(pProcName, pParamName, ref pChaves, pTipo, pDirecao, timeOut);
                    pValor = pChaves.Valor;
                    return _return;
                }
                catch (Exception Ex)
                {
                    if (TELVOVIO.Dados.ServiceFactory.TratarException(Ex,channel))
                    {
                        if (NrExec < NrMaxExec) continue;
                        throw;
                    }
                    else
                    {
                        throw;
                    }
                }
                finally
                {
                    Close();
                }
            }
        }

        public int ExecuteCmd(string pProcName, ref object[] pValor)
        {
            // Delegates with the instance timeout, CMD_TIMEOUT.
            return ExecuteCmd(pProcName, ref pValor, CMD_TIMEOUT);
        }

        /// <summary>
        /// Same as the explicit-metadata overload, but names, types and directions come from the
        /// procedure definition. Output values are copied back into pValor.
        /// </summary>
        public int ExecuteCmd(string pProcName, ref object[] pValor, int timeOut)
        {
            int NrExec = 0;

            while (true)
            {
                NrExec++;
                try
                {
                    Open();

                    string[] Names = new string[pValor.Length];
                    DbType[] Tipos = new DbType[pValor.Length];
                    ParameterDirection[] Direcoes = new ParameterDirection[pValor.Length];

                    // funcao que preenche parameters 
                    PreecherParameterXML(pProcName, ref Names, ref Tipos, ref Direcoes, pValor);

                    TELVOVIO.Dados.ServiceDados.Chaves pChaves = new TELVOVIO.Dados.ServiceDados.Chaves();
                    pChaves.Valor = pValor;

                    string pContextoAuditoria = GerarContextoAuditoria();

                    if (!string.IsNullOrWhiteSpace(pContextoAuditoria))
                        channel.ServerDALDados.ExecuteCmd2("FI_CMD2", pContextoAuditoria);

                    int _return = channel.ServerDALDados.ExecuteCmd_4(pProcName, Names, ref pChaves, Tipos, Direcoes, timeOut);
                    pValor = pChaves.Valor;

                    return _return;
                }
                catch (Exception Ex)
                {
                    if (TELVOVIO.Dados.ServiceFactory.TratarException(Ex,channel))
                    {
                        if (NrExec < NrMaxExec) continue;
                        throw;
                    }
                    else
                    {
                        throw;
                    }
                }
                finally
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Same flow as the timeOut overload, but the audit row is filled from pTempAuditoria
        /// instead of the session. A non-null pTempAuditoria produces a script even when the
        /// session flag is off, though only inside an HttpContext that has session and application
        /// state.
        /// </summary>
        public int ExecuteCmd(string pProcName, ref object[] pValor, int timeOut, Auditoria pTempAuditoria)
        {
            int NrExec = 0;

            while (true)
            {
                NrExec++;
                try
                {
                    Open();

                    string[] Names = new string[pValor.Length];
                    DbType[] Tipos = new DbType[pValor.Length];
                    ParameterDirection[] Direcoes = new ParameterDirection[pValor.Length];

                    // funcao que preenche parameters 
                    PreecherParameterXML(pProcName, ref Names, ref Tipos, ref Direcoes, pValor);

                    TELVOVIO.Dados.ServiceDados.Chaves pChaves = new TELVOVIO.Dados.ServiceDados.Chaves();
                    pChaves.Valor = pValor;

                    string pContextoAuditoria = GerarContextoAuditoria(pTempAuditoria);

                    if (!string.IsNullOrWhiteSpace(pContextoAuditoria))
                        channel.ServerDALDados.ExecuteCmd2("FI_CMD2", pContextoAuditoria);

                    int _return = channel.ServerDALDados.ExecuteCmd_4(pProcName, Names, ref pChaves, Tipos, Direcoes, timeOut);
                    pValor = pChaves.Valor;

                    return _return;
                }
                catch (Exception Ex)
                {
                    if (TELVOVIO.Dados.ServiceFactory.TratarException(Ex,channel))
                    {
                        if (NrExec < NrMaxExec) continue;
                        throw;
                    }
                    else
                    {
                        throw;
                    }
                }
                finally
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Runs raw SQL under a key. The audit script goes through the same service method first,
        /// under the fixed key FI_CMD2. break exits the loop after success, and the finally still
        /// closes.
        /// </summary>
        public void ExecuteCmd2(string pChave, string pSql)
        {
            int NrExec = 0;

            while (true)
            {
                NrExec++;
                try
                {
                    Open();

                    string pContextoAuditoria = GerarContextoAuditoria();

                    if (!string.IsNullOrWhiteSpace(pContextoAuditoria))
                        channel.ServerDALDados.ExecuteCmd2("FI_CMD2", pContextoAuditoria);

                    channel.ServerDALDados.ExecuteCmd2(pChave, pSql);
                    break;
                }
                catch (Exception Ex)
                {
                    if (TELVOVIO.Dados.ServiceFactory.TratarException(Ex,channel))
                    {
                        if (NrExec < NrMaxExec) continue;
                        throw;
                    }
                    else
                    {
                        throw;
                    }
                }
                finally
                {
                    Close();
                }
            }
        }
        #endregion COMANDO SQL

        #region COMANDO SQL SEM VALIDAÇÃO

        /// <summary>
        /// Sends an explicit-metadata command to the service's ExecuteCmdSemValidacao operation and
        /// returns nothing. Audit script, retries and the copy-back of output values work as in
        /// ExecuteCmd.
        /// </summary>
        public void ExecuteCmdSemValidacao(string pProcName, string[] pParamName, ref object[] pValor, DbType[] pTipo, ParameterDirection[] pDirecao)
        {
            int NrExec = 0;

            while (true)
            {
                NrExec++;
                try
                {
                    Open();

                    TELVOVIO.Dados.ServiceDados.Chaves pChaves = new TELVOVIO.Dados.ServiceDados.Chaves();
                    pChaves.Valor = pValor;

                    string pContextoAuditoria = GerarContextoAuditoria();

                    if (!string.IsNullOrWhiteSpace(pContextoAuditoria))
                        channel.ServerDALDados.ExecuteCmd2("FI_CMD2", pContextoAuditoria);

                    channel.ServerDALDados.ExecuteCmdSemValidacao(pProcName, pParamName, ref pChaves, pTipo, pDirecao);
                    pValor = pChaves.Valor;
                    break;
                }
                catch (Exception Ex)
                {
                    if (TELVOVIO.Dados.ServiceFactory.TratarException(Ex, channel))
                    {
                        if (NrExec < NrMaxExec) continue;
                        throw;
                    }
                    else
                    {
                        throw;
                    }
                }
                finally
                {
                    Close();
                }
            }
        }

        #endregion COMANDO SQL SEM VALIDAÇÃO

        #region METODOS TRANSACAO

        /// <summary>
        /// The Close in finally runs only while no transaction is open. On success the Open count
        /// from this call stays raised and temTransacao keeps the channel held until Commit or
        /// Rollback calls Close. A failed attempt is closed, so a retry reopens the connection.
        /// </summary>
        public void BeginTrans()
        {
            int NrExec = 0;

            while (true)
            {
                NrExec++;
                try
                {
                    Open();
                    channel.ServerDALDados.BeginTrans();
                    temTransacao = true;
                    break;
                }
                catch (Exception Ex)
                {
                    if (TELVOVIO.Dados.ServiceFactory.TratarException(Ex,channel))
                    {
                        if (NrExec < NrMaxExec) continue;
                        throw;
                    }
                    else
                    {
                        throw;
                    }
                }
                finally
                {
                    if (!temTransacao) Close();
                }
            }
        }

        /// <summary>
        /// Commit does not call Open; it uses the count and channel held since BeginTrans. The
        /// finally Close lowers the count from 1 to 0 and, with temTransacao cleared, returns the
        /// channel to the pool. If the service call throws, temTransacao stays true, so Close
        /// lowers the count but keeps the channel. A retry after a connection error calls Commit
        /// again on the same channel object, because nothing here fetches a new one.
        /// </summary>
        public void Commit()
        {
            int NrExec = 0;

            while (true)
            {
                NrExec++;
                try
                {
                    channel.ServerDALDados.Commit();
                    temTransacao = false;
                    break;
                }
                catch (Exception Ex)
                {
                    if (TELVOVIO.Dados.ServiceFactory.TratarException(Ex,channel))
                    {
                        if (NrExec < NrMaxExec) continue;
                        throw;
                    }
                    else
                    {
                        throw;
                    }
                }
                finally
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Mirrors Commit: there is no Open, temTransacao is cleared only after the service call
        /// succeeds, and Close releases the channel once the count is 0 and no transaction is
        /// marked.
        /// </summary>
        public void Rollback()
        {
            int NrExec = 0;

            while (true)
            {
                NrExec++;
                try
                {
                    channel.ServerDALDados.Rollback();
                    temTransacao = false;
                    break;
                }
                catch (Exception Ex)
                {
                    if (TELVOVIO.Dados.ServiceFactory.TratarException(Ex,channel))
                    {
                        if (NrExec < NrMaxExec) continue;
                        throw;
                    }
                    else
                    {
                        throw;
                    }
                }
                finally
                {
                    Close();
                }
            }
        }
        #endregion METODOS TRANSACAO

        #region AUXILIAR FUNCOES
        /// <summary>
        /// Only the move from 0 fetches a channel and re-sends parametros; nested calls just count.
        /// If IniciarConexao throws, the count is not raised, yet the caller's finally still calls
        /// Close, which is why Close keeps the count from going below 0.
        /// </summary>
        private void Open()
        {
            if (qtdopen == 0) IniciarConexao(parametros);
            qtdopen++;
        }

        /// <summary>
        /// Example: count 2 → 1 keeps the channel; 1 → 0 with no transaction calls CloseInstance,
        /// which returns a healthy channel to the pool or aborts a faulted one.
        /// </summary>
        private void Close()
        {
            if (qtdopen > 0) qtdopen--;
            if (qtdopen == 0 && !temTransacao)
            {
                TELVOVIO.Dados.ServiceFactory.CloseInstance(channel);
            }
        }

        /// <summary>
        /// Gera script de informações de auditoria para ser executado juntamente com o comando SQL.
        /// </summary>
        private string GerarContextoAuditoria(Auditoria pAuditoria = null)
        {
            StringBuilder SQL = new StringBuilder();

            try
            {
                // Outside an ASP.NET request, or without session or application state, this
                // returns an empty string and callers skip the extra call.
                if (HttpContext.Current != null &&
                    HttpContext.Current.Session != null &&
                    HttpContext.Current.Application != null)
                {
                    bool pGerarIDAuditoraria = false;
                    // The session flag turns session-based auditing on. A stored value that is not
                    // a bool makes the cast throw, and the catch then returns the empty builder.
                    if (HttpContext.Current.Session["SESSAO_GERAR_DADOS_AUDITORIA"] != null)
                        pGerarIDAuditoraria = (bool)HttpContext.Current.Session["SESSAO_GERAR_DADOS_AUDITORIA"];

                    string pIDAuditoria = string.Empty;
                    if (HttpContext.Current.Session["AUDITORIA_ID"] != null)
                        pIDAuditoria = HttpContext.Current.Session["AUDITORIA_ID"].ToString();

                    // An explicit pAuditoria is enough on its own; the session AUDITORIA_ID is
                    // used in both cases.
                    if (pGerarIDAuditoraria || pAuditoria != null)
                    {
                        string pRotina = string.Empty;
                        string pUsuarioRede = string.Empty;
                        string pVersao = string.Empty;
                        string IP = string.Empty;
                        string pPorta = string.Empty;
                        string pAplicativo = string.Empty;

                        // Without pAuditoria the values come from the current request: the routine
                        // from session, the user from Ambiente, the version and system name from
                        // application state, and the client address and remote port.
                        if (pAuditoria == null)
                        {
                            if (HttpContext.Current.Session["SESSAO_ROTINA_AUDITORIA"] != null)
                                pRotina = HttpContext.Current.Session["SESSAO_ROTINA_AUDITORIA"].ToString();

                            pUsuarioRede = Ambiente.RetornarUsuarioExecFI();

                            if (HttpContext.Current.Application["AppWeb.Versao"] != null)
                                pVersao = HttpContext.Current.Application["AppWeb.Versao"].ToString();

                            IP = HttpContext.Current.Request.UserHostAddress;

                            if (HttpContext.Current.Request.ServerVariables["REMOTE_PORT"] != null)
                                pPorta = HttpContext.Current.Request.ServerVariables["REMOTE_PORT"].ToString();

                            if (HttpContext.Current.Application[NomeVariavelAmbiental.NomeSistema] != null)
                                pAplicativo = HttpContext.Current.Application[NomeVariavelAmbiental.NomeSistema].ToString();
                        }
                        else
                        {
                            pRotina = pAuditoria.Rotina;
                            pUsuarioRede = pAuditoria.Usuario;
                            pVersao = pAuditoria.VersaoSite;
                            IP = pAuditoria.IpCliente;
                            pAplicativo = pAuditoria.NomeAplication;
                            pPorta = pAuditoria.PortaRemotaCliente;
                        }

                        SQL.AppendLine(string.Format("/*[{0}]*/", EscaparSql(pUsuarioRede).Replace("*", string.Empty)));
                        // If a #DADOS_SISTEMA from earlier in the same database session still
                        // exists, it is dropped first, because CREATE TABLE fails on an existing
                        // name.
                        SQL.AppendLine("IF OBJECT_ID('TEMPDB..#DADOS_SISTEMA') IS NOT NULL");
                        SQL.AppendLine("BEGIN");
                        SQL.AppendLine("DROP TABLE #DADOS_SISTEMA");
                        SQL.AppendLine("END");
                        SQL.AppendLine(string.Empty);

                        SQL.AppendLine("CREATE TABLE #DADOS_SISTEMA       ");
                        SQL.AppendLine("(                                 ");
                        SQL.AppendLine("DSUSUARIO VARCHAR(25) NOT NULL   ,");
                        SQL.AppendLine("DSAPLICATIVO VARCHAR(50) NOT NULL,");
                        SQL.AppendLine("DSVERSAO VARCHAR(15) NULL        ,");
                        SQL.AppendLine("DSROTINA VARCHAR(15) NOT NULL    ,");
                        SQL.AppendLine("DSIP VARCHAR(150) NOT NULL       ,");
                        SQL.AppendLine("DSPORTA VARCHAR(10) NOT NULL     ,");
                        SQL.AppendLine("DSID INT NOT NULL                 ");
                        SQL.AppendLine(")                                 ");
                        SQL.AppendLine(string.Empty);

                        SQL.AppendLine("INSERT INTO #DADOS_SISTEMA        ");
                        SQL.AppendLine("VALUES ");
                        SQL.AppendLine("(                                 ");
                        // Truncation happens before escaping, so doubled apostrophes do not count
                        // against the width. Example: a 30-character user keeps its first 25
                        // characters for DSUSUARIO VARCHAR(25); a null user becomes an empty
                        // literal through EscaparSql.
                        SQL.AppendLine("'" + EscaparSql(pUsuarioRede?.Length > 25 ? pUsuarioRede.Substring(0, 25) : pUsuarioRede) + "'         ,");
                        // User, application, version and routine are truncated to their column
                        // widths. IP and port are inserted without truncation.
                        SQL.AppendLine("'" + EscaparSql(pAplicativo.Length <= 50 ? pAplicativo : pAplicativo.Substring(0, 50)) + "'       ,");
                        SQL.AppendLine("'" + EscaparSql(pVersao?.Length > 15 ? pVersao.Substring(0, 15) : pVersao) + "'      ,");
                        SQL.AppendLine("'" + EscaparSql(pRotina?.Length > 15 ? pRotina.Substring(0, 15) : pRotina) + "'          ,");
                        SQL.AppendLine("'" + EscaparSql(IP) + "'       ,");
                        SQL.AppendLine("'" + EscaparSql(pPorta) + "'    ,");
                        int vIDAuditoria;
                        // AUDITORIA_ID must parse as an int. Anything else, including a missing
                        // session value or text such as abc, writes 0, which keeps the NOT NULL
                        // DSID column filled.
                        SQL.AppendLine(int.TryParse(pIDAuditoria, out vIDAuditoria) ? vIDAuditoria.ToString() : "0");
                        SQL.AppendLine(")                                 ");
                        SQL.AppendLine(string.Empty);
                    }
                }

                return SQL.ToString();
            }
            catch
            {
                // Any failure returns whatever text was appended before it.
                return SQL.ToString();
            }
        }

        // escapa apóstrofos para uso em literal SQL
        private static string EscaparSql(string pValor)
        {
            return (pValor ?? string.Empty).Replace("'", "''");
        }

        // funcao para preencher parametros XML
        private void PreecherParameterXML(string pProcName, ref string[] Names, ref DbType[] Tipos, ref ParameterDirection[] Direcoes, object[] pValor)
        {
            Regra vRegra = DevolverParameterXML(pProcName, pValor);
            for (int i = 0; i < vRegra.Parametros.Count; i++)
            {
                Names[i] = vRegra.Parametros[i].Nome;
                Tipos[i] = StrToDbType(vRegra.Parametros[i].Tipo);
                Direcoes[i] = StrToParamDirection(vRegra.Parametros[i].TipoParametro);
            }
        }
        #endregion AUXILIAR FUNCOES

        #endregion METODOS

        #endregion METODOS WCF
    }
}
