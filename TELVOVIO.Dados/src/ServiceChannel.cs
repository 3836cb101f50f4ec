/*
 * Wraps one ServiceDadosClient with bookkeeping for tracking its use: a new GUID as id, working
 * and reset flags, a key, and start and end times. The constructor sets the service login before
 * opening the channel factory, then subscribes a handler that aborts the factory if it faults.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Security.Principal;
using TELVOVIO.Dados.ServiceDados;

namespace TELVOVIO.Dados
{
    internal class ServiceChannel
    {
        internal ServiceChannel()
        {
            ID = Guid.NewGuid().ToString();
            IsWorking = false;
            IsReset = false;
            Key = string.Empty;
            HoraInicio = DateTime.Now;
            HoraFim = null;
            ServerDALDados = new ServiceDadosClient();
            ServerDALDados.ClientCredentials.UserName.UserName = "FUNCAO";
            ServerDALDados.ClientCredentials.UserName.Password = "<SERVICE_PASSWORD>";
            // WCF makes client credentials read-only once the factory is opened, so the user name
            // and password must be set first.
            ServerDALDados.ChannelFactory.Open();
            ServerDALDados.ChannelFactory.Faulted += ChannelFactory_Faulted;
        }

        private void ChannelFactory_Faulted(object sender, EventArgs e)
        {
            ((ICommunicationObject)sender).Abort();
            ((ICommunicationObject)sender).Close();
        }
        internal ServiceDadosClient ServerDALDados { get; set; }
        internal bool IsWorking { get; set; }
        internal bool IsReset { get; set; }
        internal string ID { get; set; }
        internal string Key { get; set; }
        internal DateTime HoraInicio { get; set; }
        /// <summary>
        /// Starts null, so a channel without an end time has not been closed out.
        /// </summary>
        internal DateTime? HoraFim { get; set; }
    }
}
