/*
 * Keeps a process-wide pool of WCF data-service channels grouped by system alias and installation
 * code, and decides which failures count as broken connections. GetInstance hands out an idle open
 * channel or creates one, CloseInstance marks a channel idle again or aborts it, and
 * TratarException flags a channel for reset so the next GetInstance for that key throws the pool
 * away. Every pool change happens under one static lock, and GravarLog can record each step with
 * pool counts.
 */
namespace TELVOVIO.Dados
{
    using TELVOVIO.Dados.App_GlobalResources;
    using TELVOVIO.Dados.ServiceDados;
    using TELVOVIO.Util;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.Configuration;
    using System.Threading;

    internal class ServiceFactory
    {
        private static object _objetoSinc = new object();
        private static Dictionary<string, List<ServiceChannel>> _channels = null;

        internal static ServiceChannel GetInstance(string pAlias, string pCodInstalacao)
        {
            lock (_objetoSinc)
            {
                // Example: alias SELIC$FI with no installation code gives SELIC$FI_0; with code 12
                // it gives SELIC$FI_12.
                string key = pAlias + "_" + (string.IsNullOrEmpty(pCodInstalacao) ? "0" : pCodInstalacao);

                if (_channels == null)
                    _channels = new Dictionary<string, List<ServiceChannel>>();

                if (_channels.ContainsKey(key))
                {

                    List<ServiceChannel> lstChannel = _channels[key];

                    // One reset-flagged channel under this key replaces the dictionary for every
                    // key, not just this one. The three-second sleep happens while the lock is
                    // held, so all other callers wait too.
                    if (lstChannel.Exists(c => c.IsReset))
                    {
                        _channels = new Dictionary<string, List<ServiceChannel>>();
                        Thread.Sleep(3000);
                        _channels.Add(key, new List<ServiceChannel>());
                    }
                    else
                    {
                        // Iterates over a copy so dead channels can be removed from the real list
                        // inside the loop. The first channel that is open and idle is claimed and
                        // returned; channels that are busy or in other states are left as they
                        // are.
                        foreach (ServiceChannel c in lstChannel.ToList())
                        {
                            if (c.ServerDALDados.State == CommunicationState.Opened && !c.IsWorking)
                            {
                                c.IsWorking = true;
                                c.HoraInicio = DateTime.Now;
                                c.HoraFim = null;

                                GravarLog(c, "REUTILIZA CONEXÃO");

                                return c;
                            }
                            else if (c.ServerDALDados.State == CommunicationState.Faulted ||
                                c.ServerDALDados.State == CommunicationState.Closed ||
                                c.ServerDALDados.State == CommunicationState.Closing)
                            {
                                c.HoraFim = DateTime.Now;
                                c.ServerDALDados.Abort();
                                c.ServerDALDados.Close();

                                _channels[key].Remove(c);

                                GravarLog(c, "FECHA CONEXÃO");
                            }
                        }
                    }

                }
                else
                {
                    _channels.Add(key, new List<ServiceChannel>());
                }

                // Reached when nothing was reusable or after a reset; the new channel is marked
                // busy and added under its key before it is returned.
                ServiceChannel _newChannel = new ServiceChannel();
                _newChannel.IsWorking = true;
                _newChannel.Key = key;
                _channels[key].Add(_newChannel);

                GravarLog(_newChannel, "NOVA CONEXÃO");

                return _newChannel;
            }
        }

        /// <summary>
        /// Returns true only for connection-level errors, and marks the channel IsReset so the next
        /// GetInstance rebuilds the pool. A service fault carrying ErroWCF is rethrown as a plain
        /// Exception with its message. Any other FaultException is a service fault too, not a
        /// connection error: it returns false like anything else, and the caller rethrows it.
        /// CommunicationException also covers its subclasses, such as EndpointNotFoundException.
        /// </summary>
        internal static bool TratarException(Exception pException, ServiceChannel pChannel)
        {
            if (pException != null)
            {
                // This check comes first because FaultException<T> derives from FaultException,
                // which derives from CommunicationException; placed later, a service fault would
                // count as a connection error and be retried.
                if (pException is FaultException<ErroWCF>)
                {
                    // Thrown from inside the caller's catch block, so the caller does not retry,
                    // while its finally still runs.
                    throw new Exception(string.Format(GlobalDados.ERRO_WFC_GENERICO, ((FaultException<ErroWCF>)pException).Detail.Mensagem));
                }
                else if (pException is FaultException)
                {
                    return false;
                }
                else if (pException is EndpointNotFoundException ||
                            pException is CommunicationObjectFaultedException ||
                            pException is System.ServiceModel.Security.MessageSecurityException ||
                            pException is System.ServiceModel.CommunicationException ||
                            pException is System.ServiceModel.ServerTooBusyException)
                {
                    GravarLog(pChannel, "ERRO CONEXÃO", pException);
                    pChannel.IsReset = true;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A null channel is ignored. A faulted or closed channel is aborted and the method returns
        /// early, leaving IsWorking as it was, so GetInstance never reuses it and removes it on its
        /// next scan of that key. A healthy channel becomes idle and reusable, and HoraFim ends its
        /// timing.
        /// </summary>
        internal static void CloseInstance(ServiceChannel pChannel)
        {
            if (pChannel == null)
                return;

            if (pChannel.ServerDALDados != null)
            {
                if (pChannel.ServerDALDados.State == System.ServiceModel.CommunicationState.Faulted ||
                    pChannel.ServerDALDados.State == System.ServiceModel.CommunicationState.Closed ||
                    pChannel.ServerDALDados.State == System.ServiceModel.CommunicationState.Closing)
                {
                    pChannel.ServerDALDados.Abort();
                    pChannel.ServerDALDados.Close();
                    return;
                }
            }

            pChannel.IsWorking = false;
            pChannel.HoraFim = DateTime.Now;
            GravarLog(pChannel, "LIBERA CONEXÃO");
        }

        private static void GravarLog(ServiceChannel pChannel, string pTituloLog)
        {
            GravarLog(pChannel, pTituloLog, null);
        }

        /// <summary>
        /// Logs only when the app setting LOG_DB is exactly "1". Elapsed time is 0 until HoraFim is
        /// set. It is called both inside and outside the pool lock, so the pool counts are read
        /// under the lock.
        /// </summary>
        private static void GravarLog(ServiceChannel pChannel, string pTituloLog, Exception pException)
        {
            if (string.IsNullOrEmpty(ManagerAppSettings.GetValue("LOG_DB")))
                return;

            bool pGravaLog = ManagerAppSettings.GetValue("LOG_DB") == "1";

            if (!pGravaLog)
                return;

            TimeSpan vTempoDecorrido = TimeSpan.Zero;

            if (pChannel.HoraFim.HasValue)
                vTempoDecorrido = pChannel.HoraFim.Value.Subtract(pChannel.HoraInicio);

            GeraLogProcessamento log = new GeraLogProcessamento();
            log.gerarLog("Rotina:" + pTituloLog);
            log.gerarLog("ID: " + pChannel.ID);
            log.gerarLog("Tempo (ms): " + vTempoDecorrido.TotalMilliseconds.ToString());

            // A C# lock is re-entrant on the same thread, so calls made while GetInstance already
            // holds it do not block.
            lock (_objetoSinc)
            {
                if (_channels.ContainsKey(pChannel.Key))
                {
                    log.gerarLog("Total Conexões: " + _channels[pChannel.Key].Count.ToString());
                    log.gerarLog("Conexões Em Uso: " + _channels[pChannel.Key].Where(c => c.IsWorking).ToList().Count.ToString());
                }
            }

            if (pException != null)
            {
                log.gerarLog("Exception:" + pException.ToString());
                if (pException.InnerException != null)
                    log.gerarLog("Inner Exception:" + pException.InnerException.ToString());
            }

            log.GravarLog(pChannel.Key);
        }
    }
}
