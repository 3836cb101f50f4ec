using System.CodeDom.Compiler;
using System.Data;
using System.ServiceModel;

namespace TELVOVIO.Dados.ServiceDados
{
    #region Interface

    [ServiceContract(ConfigurationName = "ServiceDados.IServiceDados", SessionMode = SessionMode.Required)]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IServiceDados
    {
        [OperationContract(Action = "http://tempuri.org/IServiceDados/IniciarConexao", ReplyAction = "http://tempuri.org/IServiceDados/IniciarConexaoResponse")]
        [FaultContract(typeof(ErroWCF), Action = "http://tempuri.org/IServiceDados/IniciarConexaoErroWCFFault", Name = "ErroWCF", Namespace = "http://schemas.datacontract.org/2004/07/TELVOVIO.Dados.WCF")]
        void IniciarConexao(Parametros pParametros);

        [OperationContract(Action = "http://tempuri.org/IServiceDados/RetornarParametros", ReplyAction = "http://tempuri.org/IServiceDados/RetornarParametrosResponse")]
        [FaultContract(typeof(ErroWCF), Action = "http://tempuri.org/IServiceDados/RetornarParametrosErroWCFFault", Name = "ErroWCF", Namespace = "http://schemas.datacontract.org/2004/07/TELVOVIO.Dados.WCF")]
        Parametros RetornarParametros(Parametros pParametros);

        [OperationContract(Action = "http://tempuri.org/IServiceDados/ObterVersaoSQL", ReplyAction = "http://tempuri.org/IServiceDados/ObterVersaoSQLResponse", IsInitiating = false)]
        [FaultContract(typeof(ErroWCF), Action = "http://tempuri.org/IServiceDados/ObterVersaoSQLErroWCFFault", Name = "ErroWCF", Namespace = "http://schemas.datacontract.org/2004/07/TELVOVIO.Dados.WCF")]
        VersaoSql ObterVersaoSQL();

        [OperationContract(Action = "http://tempuri.org/IServiceDados/ExisteObjetoAlias", ReplyAction = "http://tempuri.org/IServiceDados/ExisteObjetoAliasResponse", IsInitiating = false)]
        [FaultContract(typeof(ErroWCF), Action = "http://tempuri.org/IServiceDados/ExisteObjetoAliasErroWCFFault", Name = "ErroWCF", Namespace = "http://schemas.datacontract.org/2004/07/TELVOVIO.Dados.WCF")]
        bool ExisteObjetoAlias(string pNameObject, string pXType);

        [OperationContract(Action = "http://tempuri.org/IServiceDados/StringConexao", ReplyAction = "http://tempuri.org/IServiceDados/StringConexaoResponse", IsInitiating = false)]
        [FaultContract(typeof(ErroWCF), Action = "http://tempuri.org/IServiceDados/StringConexaoErroWCFFault", Name = "ErroWCF", Namespace = "http://schemas.datacontract.org/2004/07/TELVOVIO.Dados.WCF")]
        string StringConexao();

        [OperationContract(Action = "http://tempuri.org/IServiceDados/GetDataSet_1", ReplyAction = "http://tempuri.org/IServiceDados/GetDataSet_1Response", IsInitiating = false)]
        [FaultContract(typeof(ErroWCF), Action = "http://tempuri.org/IServiceDados/GetDataSet_1ErroWCFFault", Name = "ErroWCF", Namespace = "http://schemas.datacontract.org/2004/07/TELVOVIO.Dados.WCF")]
        DataSet GetDataSet_1(string pProcName, string[] pParamName, Chaves pChave, DbType[] pTipo);

        [OperationContract(Action = "http://tempuri.org/IServiceDados/GetDataSet_2", ReplyAction = "http://tempuri.org/IServiceDados/GetDataSet_2Response", IsInitiating = false)]
        [FaultContract(typeof(ErroWCF), Action = "http://tempuri.org/IServiceDados/GetDataSet_2ErroWCFFault", Name = "ErroWCF", Namespace = "http://schemas.datacontract.org/2004/07/TELVOVIO.Dados.WCF")]
        [ServiceKnownType(typeof(Parametros))]
        [ServiceKnownType(typeof(System.DBNull))]
        [ServiceKnownType(typeof(System.Data.ParameterDirection))]
        [ServiceKnownType(typeof(System.Data.ParameterDirection[]))]
        [ServiceKnownType(typeof(VersaoSql))]
        [ServiceKnownType(typeof(Chaves))]
        [ServiceKnownType(typeof(DbType[]))]
        [ServiceKnownType(typeof(DbType))]
        [ServiceKnownType(typeof(object[]))]
        [ServiceKnownType(typeof(string[]))]
        [ServiceKnownType(typeof(ErroWCF))]
        DataSet GetDataSet_2(string pProcName, string pParamName, object pValor, DbType pTipo);

        [OperationContract(Action = "http://tempuri.org/IServiceDados/GetDataSet_3", ReplyAction = "http://tempuri.org/IServiceDados/GetDataSet_3Response", IsInitiating = false)]
        [FaultContract(typeof(ErroWCF), Action = "http://tempuri.org/IServiceDados/GetDataSet_3ErroWCFFault", Name = "ErroWCF", Namespace = "http://schemas.datacontract.org/2004/07/TELVOVIO.Dados.WCF")]
        DataSet GetDataSet_3(string pProcName);

        [OperationContract(Action = "http://tempuri.org/IServiceDados/GetDataSet_5", ReplyAction = "http://tempuri.org/IServiceDados/GetDataSet_5Response", IsInitiating = false)]
        [FaultContract(typeof(ErroWCF), Action = "http://tempuri.org/IServiceDados/GetDataSet_5ErroWCFFault", Name = "ErroWCF", Namespace = "http://schemas.datacontract.org/2004/07/TELVOVIO.Dados.WCF")]
        DataSet GetDataSet_5(string pProcName, ref Chaves pChave);

        [OperationContract(Action = "http://tempuri.org/IServiceDados/GetDataSet_6", ReplyAction = "http://tempuri.org/IServiceDados/GetDataSet_6Response", IsInitiating = false)]
        [FaultContract(typeof(ErroWCF), Action = "http://tempuri.org/IServiceDados/GetDataSet_6ErroWCFFault", Name = "ErroWCF", Namespace = "http://schemas.datacontract.org/2004/07/TELVOVIO.Dados.WCF")]
        DataSet GetDataSet_6(string pProcName, Chaves pChave);

        [OperationContract(Action = "http://tempuri.org/IServiceDados/GetDataSet_7", ReplyAction = "http://tempuri.org/IServiceDados/GetDataSet_7Response", IsInitiating = false)]
        [FaultContract(typeof(ErroWCF), Action = "http://tempuri.org/IServiceDados/GetDataSet_7ErroWCFFault", Name = "ErroWCF", Namespace = "http://schemas.datacontract.org/2004/07/TELVOVIO.Dados.WCF")]
        [ServiceKnownType(typeof(System.DBNull))]
        [ServiceKnownType(typeof(Parametros))]
        [ServiceKnownType(typeof(object[]))]
        [ServiceKnownType(typeof(System.Data.ParameterDirection))]
        [ServiceKnownType(typeof(System.Data.ParameterDirection[]))]
        [ServiceKnownType(typeof(string[]))]
        [ServiceKnownType(typeof(ErroWCF))]
        [ServiceKnownType(typeof(VersaoSql))]
        [ServiceKnownType(typeof(Chaves))]
        [ServiceKnownType(typeof(DbType[]))]
        [ServiceKnownType(typeof(DbType))]
        DataSet GetDataSet_7(string pProcName, object pValor);

        [OperationContract(Action = "http://tempuri.org/IServiceDados/GetDataSet2", ReplyAction = "http://tempuri.org/IServiceDados/GetDataSet2Response", IsInitiating = false)]
        [FaultContract(typeof(ErroWCF), Action = "http://tempuri.org/IServiceDados/GetDataSet2ErroWCFFault", Name = "ErroWCF", Namespace = "http://schemas.datacontract.org/2004/07/TELVOVIO.Dados.WCF")]
        DataSet GetDataSet2(string pChave, string pSql);

        [OperationContract(Action = "http://tempuri.org/IServiceDados/GetDataSet_4", ReplyAction = "http://tempuri.org/IServiceDados/GetDataSet_4Response", IsInitiating = false)]
        [FaultContract(typeof(ErroWCF), Action = "http://tempuri.org/IServiceDados/GetDataSet_4ErroWCFFault", Name = "ErroWCF", Namespace = "http://schemas.datacontract.org/2004/07/TELVOVIO.Dados.WCF")]
        DataSet GetDataSet_4(string pChave, string pSql);

        [OperationContract(Action = "http://tempuri.org/IServiceDados/GetDataSet_8", ReplyAction = "http://tempuri.org/IServiceDados/GetDataSet_8Response", IsInitiating = false)]
        [FaultContract(typeof(ErroWCF), Action = "http://tempuri.org/IServiceDados/GetDataSet_8ErroWCFFault", Name = "ErroWCF", Namespace = "http://schemas.datacontract.org/2004/07/TELVOVIO.Dados.WCF")]
        DataSet GetDataSet_8(string pProcName, string[] pParamName, ref Chaves pChave, DbType[] pTipo, ParameterDirection[] pDirecao);

        [OperationContract(Action = "http://tempuri.org/IServiceDados/ExecuteScalar_1", ReplyAction = "http://tempuri.org/IServiceDados/ExecuteScalar_1Response", IsInitiating = false)]
        [FaultContract(typeof(ErroWCF), Action = "http://tempuri.org/IServiceDados/ExecuteScalar_1ErroWCFFault", Name = "ErroWCF", Namespace = "http://schemas.datacontract.org/2004/07/TELVOVIO.Dados.WCF")]
        [ServiceKnownType(typeof(Parametros))]
        [ServiceKnownType(typeof(VersaoSql))]
        [ServiceKnownType(typeof(Chaves))]
        [ServiceKnownType(typeof(ErroWCF))]
        [ServiceKnownType(typeof(System.DBNull))]
        [ServiceKnownType(typeof(System.Data.ParameterDirection))]
        [ServiceKnownType(typeof(System.Data.ParameterDirection[]))]
        [ServiceKnownType(typeof(System.Data.DbType[]))]
        [ServiceKnownType(typeof(System.Data.DbType))]
        [ServiceKnownType(typeof(object[]))]
        [ServiceKnownType(typeof(string[]))]
        int ExecuteScalar_1(string pProcName, ref Chaves pChave, out object pResultado);

        [OperationContract(Action = "http://tempuri.org/IServiceDados/ExecuteCmd_1", ReplyAction = "http://tempuri.org/IServiceDados/ExecuteCmd_1Response", IsInitiating = false)]
        [FaultContract(typeof(ErroWCF), Action = "http://tempuri.org/IServiceDados/ExecuteCmd_1ErroWCFFault", Name = "ErroWCF", Namespace = "http://schemas.datacontract.org/2004/07/TELVOVIO.Dados.WCF")]
        int ExecuteCmd_1(string pProcName, string[] pParamName, ref Chaves pChave, DbType[] pTipo, ParameterDirection[] pDirecao);

        [OperationContract(Action = "http://tempuri.org/IServiceDados/ExecuteCmd_2", ReplyAction = "http://tempuri.org/IServiceDados/ExecuteCmd_2Response", IsInitiating = false)]
        [FaultContract(typeof(ErroWCF), Action = "http://tempuri.org/IServiceDados/ExecuteCmd_2ErroWCFFault", Name = "ErroWCF", Namespace = "http://schemas.datacontract.org/2004/07/TELVOVIO.Dados.WCF")]
        int ExecuteCmd_2(string pProcName, ref Chaves pChave);

        [OperationContract(Action = "http://tempuri.org/IServiceDados/ExecuteCmd_3", ReplyAction = "http://tempuri.org/IServiceDados/ExecuteCmd_3Response", IsInitiating = false)]
        [FaultContract(typeof(ErroWCF), Action = "http://tempuri.org/IServiceDados/ExecuteCmd_3ErroWCFFault", Name = "ErroWCF", Namespace = "http://schemas.datacontract.org/2004/07/TELVOVIO.Dados.WCF")]
        int ExecuteCmd_3(string pProcName, ref Chaves pChave, int timeOut);

        [OperationContract(Action = "http://tempuri.org/IServiceDados/ExecuteScalar_2", ReplyAction = "http://tempuri.org/IServiceDados/ExecuteScalar_2Response", IsInitiating = false)]
        [FaultContract(typeof(ErroWCF), Action = "http://tempuri.org/IServiceDados/ExecuteScalar_2ErroWCFFault", Name = "ErroWCF", Namespace = "http://schemas.datacontract.org/2004/07/TELVOVIO.Dados.WCF")]
        [ServiceKnownType(typeof(Parametros))]
        [ServiceKnownType(typeof(VersaoSql))]
        [ServiceKnownType(typeof(Chaves))]
        [ServiceKnownType(typeof(ErroWCF))]
        [ServiceKnownType(typeof(System.DBNull))]
        [ServiceKnownType(typeof(System.Data.ParameterDirection))]
        [ServiceKnownType(typeof(System.Data.ParameterDirection[]))]
        [ServiceKnownType(typeof(System.Data.DbType[]))]
        [ServiceKnownType(typeof(System.Data.DbType))]
        [ServiceKnownType(typeof(object[]))]
        [ServiceKnownType(typeof(string[]))]
        int ExecuteScalar_2(string pProcName, string[] pParamName, ref Chaves pChave, out object pResultado, DbType[] pTipo, ParameterDirection[] pDirecao);

        [OperationContract(Action = "http://tempuri.org/IServiceDados/ExecuteCmd_4", ReplyAction = "http://tempuri.org/IServiceDados/ExecuteCmd_4Response", IsInitiating = false)]
        [FaultContract(typeof(ErroWCF), Action = "http://tempuri.org/IServiceDados/ExecuteCmd_4ErroWCFFault", Name = "ErroWCF", Namespace = "http://schemas.datacontract.org/2004/07/TELVOVIO.Dados.WCF")]
        int ExecuteCmd_4(string pProcName, string[] pParamName, ref Chaves pChave, DbType[] pTipo, ParameterDirection[] pDirecao, int timeOut);

        [OperationContract(Action = "http://tempuri.org/IServiceDados/ExecuteCmd2", ReplyAction = "http://tempuri.org/IServiceDados/ExecuteCmd2Response", IsInitiating = false)]
        [FaultContract(typeof(ErroWCF), Action = "http://tempuri.org/IServiceDados/ExecuteCmd2ErroWCFFault", Name = "ErroWCF", Namespace = "http://schemas.datacontract.org/2004/07/TELVOVIO.Dados.WCF")]
        void ExecuteCmd2(string pChave, string pSql);

        [OperationContract(Action = "http://tempuri.org/IServiceDados/ExecuteCmdSemValidacao", ReplyAction = "http://tempuri.org/IServiceDados/ExecuteCmdSemValidacaoResponse", IsInitiating = false)]
        [FaultContract(typeof(ErroWCF), Action = "http://tempuri.org/IServiceDados/ExecuteCmdSemValidacaoErroWCFFault", Name = "ErroWCF", Namespace = "http://schemas.datacontract.org/2004/07/TELVOVIO.Dados.WCF")]
        void ExecuteCmdSemValidacao(string pProcName, string[] pParamName, ref Chaves pChave, DbType[] pTipo, ParameterDirection[] pDirecao);

        [OperationContract(Action = "http://tempuri.org/IServiceDados/BeginTrans", ReplyAction = "http://tempuri.org/IServiceDados/BeginTransResponse", IsInitiating = false)]
        [FaultContract(typeof(ErroWCF), Action = "http://tempuri.org/IServiceDados/BeginTransErroWCFFault", Name = "ErroWCF", Namespace = "http://schemas.datacontract.org/2004/07/TELVOVIO.Dados.WCF")]
        void BeginTrans();

        [OperationContract(Action = "http://tempuri.org/IServiceDados/Commit", ReplyAction = "http://tempuri.org/IServiceDados/CommitResponse", IsInitiating = false)]
        [FaultContract(typeof(ErroWCF), Action = "http://tempuri.org/IServiceDados/CommitErroWCFFault", Name = "ErroWCF", Namespace = "http://schemas.datacontract.org/2004/07/TELVOVIO.Dados.WCF")]
        void Commit();

        [OperationContract(Action = "http://tempuri.org/IServiceDados/Rollback", ReplyAction = "http://tempuri.org/IServiceDados/RollbackResponse", IsInitiating = false)]
        [FaultContract(typeof(ErroWCF), Action = "http://tempuri.org/IServiceDados/RollbackErroWCFFault", Name = "ErroWCF", Namespace = "http://schemas.datacontract.org/2004/07/TELVOVIO.Dados.WCF")]
        void Rollback();
    }
    #endregion
}
