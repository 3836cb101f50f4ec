/*
 * Lists the available systems by running a parameterless stored procedure through AcessoTabelasJD.
 * Each row of its first table is mapped into a Sistema and added to a Sistemas collection. No rows
 * gives an empty collection.
 */
using System;
using System.Data;
using TELVOVIO.ZALRADORAcesso.DML;
using static TELVOVIO.ZALRADORAcesso.DML.TiposAcesso;

namespace TELVOVIO.ZALRADORAcesso.DAL
{
    class DispatcherSistemas : DispatcherBaseJD
    {
        private const string PROC_SISTEMAS_DISPONIVEIS = "JD_SP_BPOACE_SISTEMAS_DISPONIVEIS";

        public DispatcherSistemas(TipoProduto pTipoAcessoProduto)
        {
            TipoProdutoAcesso = pTipoAcessoProduto;
        }

        public Sistemas ConsultarSistemasDisponiveis()
        {
            Sistemas sistemas = new Sistemas();
            object[] objparms = { };
            DataSet ds = AcessoTabelasJD.ObterRegistros(PROC_SISTEMAS_DISPONIVEIS, ref objparms);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                sistemas.Add(PreencherDataSetSistema(dr));
            }
            return sistemas;
        }

        private Sistema PreencherDataSetSistema(DataRow dr)
        {
            // Convert.ToInt32 throws on DBNull, so a null SICODSIS makes the whole query fail. The
            // string columns instead become empty strings.
            return new Sistema
            {
                CodigoSistema = Convert.ToInt32(dr["SICODSIS"]),
                NomeSistema = Convert.ToString(dr["SINOMESIS"]),
                DescricaoSistema = Convert.ToString(dr["SIDESCRICAO"])
            };
        }
    }
}
