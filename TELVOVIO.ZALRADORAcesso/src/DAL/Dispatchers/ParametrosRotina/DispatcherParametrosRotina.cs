/*
 * Reads, inserts, updates and deletes the parameter rows of a routine through stored procedures,
 * on the AcessoTabelasJD connection chosen by the product type given to the constructor. Reads go
 * through one object-typed lookup that picks the procedure by the argument's runtime type, so the
 * name and sequence entry points share the same row mapping, and ConsultarParametrosRotina wraps
 * the result in a ParametrosRotina. Writes pass either named, typed parameter arrays or, for
 * updates, a plain positional value array.
 */
namespace TELVOVIO.ZALRADORAcesso.DAL.Dispatchers.ParametrosRotina
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using TELVOVIO.ZALRADORAcesso.DAL;
    using TELVOVIO.ZALRADORAcesso.DML;
    using TELVOVIO.ZALRADORAcesso.DML.Interfaces;
    using static TELVOVIO.ZALRADORAcesso.DML.TiposAcesso;

    /// <summary>
    /// Classe para manipular os dados no banco de acesso referente a tabela de parametros de rotina.
    /// </summary>
    internal class DispatcherParametrosRotina : DispatcherBaseJD
    {
        #region Atributos
        #region Procedures
        private string PROC_PARAMETROS_ROTINA_CONSULTAR = "JD_SP_BPOACE_PARAMETROS_ROTINA_CONSULTAR_V1";
        private string PROC_PARAMETROS_ROTINA_ATUALIZAR = "JD_SP_BPOACE_PARAMETROS_ROTINA_ATUALIZAR_V3"; 
        private string PROC_PARAMETROS_ROTINA_CONSULTAR_SEQ = "JD_SP_BPOACE_PARAMETROS_ROTINA_CONSULTAR_SEQ_V1";
        private string PROC_PARAMETROS_ROTINA_EXCLUIR = "JD_SP_BPOACE_PARAMETROS_ROTINA_EXCLUIR_V1";
        private string PROC_PARAMETROS_ROTINA_INCLUIR = "JD_SP_BPOACE_PARAMETROS_ROTINA_INCLUIR_V3";
        #endregion
        #endregion

        #region Construtores
        /// <summary>
        /// Construtor
        /// </summary>
        public DispatcherParametrosRotina(TipoProduto pTipoAcessoProduto)
        {
            this.TipoProdutoAcesso = pTipoAcessoProduto;
        }
        #endregion

        #region Metodos
        /// <summary>
        /// Método para listar os parâmetros da rotina
        /// </summary>
        /// <returns>Lista de parâmetros</returns>
        public List<IParametroRotina> ListarParametrosRotina(object parametro)
        {
            // A string argument selects the lookup by routine name; any other value, such as the
            // int from ListarParametrosRotinaSequence, selects the sequence lookup. A null
            // reference is not a string, so it also goes to the sequence procedure.
            object[] v_chave = { parametro };
            
            string procedureNome;
            if (parametro is string)
                procedureNome = PROC_PARAMETROS_ROTINA_CONSULTAR;
            else
                procedureNome = PROC_PARAMETROS_ROTINA_CONSULTAR_SEQ;

            DataSet ds = this.AcessoTabelasJD.ObterRegistros(procedureNome, ref v_chave);

            List<IParametroRotina> lista = new List<IParametroRotina>();

            // Each row becomes one ParametroRotina; Convert.ToString turns a DBNull text column
            // into an empty string, while a DBNull in PRNRSEQ makes Convert.ToInt32 throw.
            foreach (DataRow dr in ds.Tables[0].Rows)
                lista.Add(new ParametroRotina()
                {
                    NomeRotina = Convert.ToString(dr["PRNOMEROT"]),
                    NumeroSequencial = Convert.ToInt32(dr["PRNRSEQ"]),
                    NomeParametro = Convert.ToString(dr["PRPARAMETRO"]),
                    DescricaoParametro = Convert.ToString(dr["PRDSCCAMPO"]),
                    Conteudo = Convert.ToString(dr["PRVALOR"])
                });
            return lista;
        }

        public List<IParametroRotina> ListarParametrosRotina(string pNomeRotina)
        {
            // The cast to object is needed: without it this call would bind to this same string
            // overload and recurse without end.
            return ListarParametrosRotina((object)pNomeRotina);
        }

        public List<IParametroRotina> ListarParametrosRotinaSequence(int pSequence)
        {
            // An int argument only converts to object, so this binds to the object overload, which
            // then uses the sequence procedure.
            return ListarParametrosRotina(pSequence);
        }

        public void ExcluirParametrosRotina(String pNomeRotina)
        {
            // Sends the routine name as the single input @NOMEROT to the delete procedure.
            String[] v_ParamName = { "@NOMEROT" };
            Object[] v_valor = { pNomeRotina };
            DbType[] v_Tipos = { DbType.String };
            ParameterDirection[] v_Direction = { ParameterDirection.Input };
            //Gravar registro
            this.AcessoTabelasJD.ExecutarRequisicao(
                PROC_PARAMETROS_ROTINA_EXCLUIR, v_ParamName, ref v_valor, v_Tipos, v_Direction);
        }

        public void IncluirParametrosRotina(
            String pNomeRotina, Int32 pNumeroSequencial, String pNomeParametro, String pDescricaoParametro, String pConteudo)
        {
            // The four arrays are parallel by index, five input entries each; a change to one must
            // be mirrored in the others so names, values and DbTypes stay aligned, e.g. index 1
            // pairs @NRSEQ with pNumeroSequencial as Int32.
            String[] v_ParamName = 
                { "@NOMEROT", "@NRSEQ", "@PARAMETRO", "@DSCCAMPO" , "@VALOR" }; //Passar os mesmo nomes da procedure
            Object[] v_valor = { pNomeRotina, pNumeroSequencial, pNomeParametro, pDescricaoParametro, pConteudo };
            DbType[] v_Tipos = { 
                DbType.String, DbType.Int32, DbType.String , DbType.String, DbType.String };
            ParameterDirection[] v_Direction = { 
                ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input };
            //Gravar registro
            this.AcessoTabelasJD.ExecutarRequisicao(
                PROC_PARAMETROS_ROTINA_INCLUIR, v_ParamName, ref v_valor, v_Tipos, v_Direction);
        }

        /// <summary>
        /// Método para consultar uma rotina.
        /// </summary>
        /// <param name="pNomeRotina">Nome da rotina a ser consultada.</param>
        /// <returns>Dados dos parametros de rotina.</returns>
        public ParametrosRotina ConsultarParametrosRotina(String pNomeRotina)
        {
            return new ParametrosRotina(this.ListarParametrosRotina(pNomeRotina));
        }

        public void AtualizarParametroRotina(String pNomeRotina, String pNomeParametro, String pConteudo)
        {
            // Uses the positional overload, so the procedure receives name, parameter and content
            // in this array order with no parameter names or DbTypes given here; the count
            // returned by ExecuteCmd is discarded.
            object[] v_chave = { pNomeRotina, pNomeParametro, pConteudo };

            //Gravar registro
            this.AcessoTabelasJD.ExecutarRequisicao(PROC_PARAMETROS_ROTINA_ATUALIZAR, ref v_chave);
        }
        #endregion
    }
}
