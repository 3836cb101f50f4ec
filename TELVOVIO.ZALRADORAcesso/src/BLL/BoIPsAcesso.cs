namespace TELVOVIO.ZALRADORAcesso.BLL
{
    using System;
    using TELVOVIO.ZALRADORAcesso.DAL;
    using TELVOVIO.ZALRADORAcesso.DML;

    /// <summary>
    /// Uses DispatcherIPsAcesso with no product, so IPs are kept apart from the product-specific
    /// databases.
    /// </summary>
    public class BoIPsAcesso
    {
        /// <summary>
        /// Incluir um novo IP de acesso.
        /// </summary>
        /// <param name="pIP">IP a ser incluído.</param>
        public void IncluirIPAcesso(string pIP)
        {
            DispatcherIPsAcesso dsp = new DispatcherIPsAcesso();
            dsp.IncluirIPAcesso(pIP);
        }
        public void AlterarIPAcesso(int pID, string pIP)
        {
            DispatcherIPsAcesso dsp = new DispatcherIPsAcesso();
            dsp.AlterarIPAcesso(pID, pIP);
        }
        public void ExcluirIPAcesso(int pID)
        {
            DispatcherIPsAcesso dsp = new DispatcherIPsAcesso();
            dsp.ExcluirIPAcesso(pID);
        }

        /// <summary>
        /// Every method builds a new dispatcher, so calls share no connection or transaction.
        /// </summary>
        public IPsAcesso ObterIPsAcesso(string pIP)
        {
            DispatcherIPsAcesso dsp = new DispatcherIPsAcesso();
            return dsp.ObterIPsAcesso(pIP);
        }

        /// <summary>
        /// Método para consultar uma lista de IPs de acesso.
        /// </summary>
        /// <param name="pIP">IP a ser consultado.</param>
        /// <param name="pStartRow">Número do registro inicial.</param>
        /// <param name="pMaxRows">Número do registro final.</param>
        /// <returns>Lista de IPs de acesso.</returns>
        public IPsAcesso ConsultarIPsAcesso_ListaPaginada(String pIP, Int32 pStartRow, Int32 pMaxRows)
        {
            // pStartRow and pMaxRows go to the dispatcher as given; their meaning is decided
            // there.
            DispatcherIPsAcesso dsp = new DispatcherIPsAcesso();
            return dsp.ConsultarIPsAcesso_ListaPaginada(pIP, pStartRow, pMaxRows);
        }

        /// <summary>
        /// Método que retorna a quantidade de registros da lista paginada.
        /// </summary>
        /// <param name="pIP">IP a ser consultado.</param>
        /// <returns>Quantidade de registros da consulta paginada.</returns>
        public Int32 ConsultarIPsAcesso_QtdListaPaginada(String pIP)
        {
            DispatcherIPsAcesso dsp = new DispatcherIPsAcesso();
            return dsp.ConsultarIPsAcesso_QtdListaPaginada(pIP);
        }
    }
}
