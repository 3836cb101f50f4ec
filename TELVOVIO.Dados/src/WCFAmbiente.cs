/*
 * Keeps an installation code per WCF session in a static dictionary keyed by
 * OperationContext.Current.SessionId, with every access under one lock. Each public method first
 * calls ExisteWCF, so outside a WCF operation they do nothing and CodInstalacao returns an empty
 * string. A session stores its code with AtribuirCodInstalacao, reads it with CodInstalacao and
 * drops it with RemoveId; an entry that is never removed stays in the dictionary. All exceptions
 * are swallowed.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Collections.Generic;

namespace TELVOVIO.Dados
{
    public class WCFAmbiente
    {
        public const string USER_LOGIN      = "FUNCAO";
        public const string USER_PASSWORD   = "<SERVICE_PASSWORD>";
        
        /// <summary>
        /// Cached for the rest of the process once a call finds an OperationContext; a call
        /// without one (e.g. during startup) returns false and leaves the check for the next call.
        /// </summary>
        private static bool? existeWCF;

        /// <summary>
        /// Null until the first AtribuirCodInstalacao call creates it.
        /// </summary>
        private static Dictionary<string, string> listaContextoWCF;

        /// <summary>
        /// Guards listaContextoWCF: sessions on different threads read and change it.
        /// </summary>
        private static object objetoSinc = new object();

        public static bool ExisteWCF()
        {
            if (!existeWCF.HasValue)
            {
                try
                {
                    if (OperationContext.Current != null)
                    {
                        existeWCF = true;
                    }
                }
                catch { }
            }
            // Comparing with true turns a still-unset value into false.
            return existeWCF == true;
        }

        public static string CodInstalacao()
        {
            string _codInstalacao = string.Empty;
            if (ExisteWCF())
            {
                try
                {
                    lock (objetoSinc)
                    {
                        if ((OperationContext.Current != null) && (listaContextoWCF != null))
                        {
                            // A session with no stored code makes the indexer throw
                            // KeyNotFoundException; the empty catch then leaves the result as an
                            // empty string.
                            _codInstalacao = listaContextoWCF[OperationContext.Current.SessionId];
                        }
                    }
                }
                catch { }
            }
            return _codInstalacao;
        }

        public static void AtribuirCodInstalacao(string pcodInstalacao)
        {
            if (!ExisteWCF()) { return; }
            try
            {
                if (OperationContext.Current == null) { return; }
                lock (objetoSinc)
                {
                    if (listaContextoWCF == null)
                    {
                        // Created inside the lock so two first calls cannot each make their own
                        // dictionary.
                        listaContextoWCF = new Dictionary<string, string>();
                    }
                    // Indexer assignment replaces a code already stored for this session instead
                    // of throwing as Add would.
                    listaContextoWCF[OperationContext.Current.SessionId] = pcodInstalacao;
                }
            }
            catch { }
        }

        /// <summary>
        /// Remove o id
        /// </summary>
        public static void RemoveId()
        {
            if (!ExisteWCF()) { return; }
            try
            {
                if (OperationContext.Current == null) { return; }
                lock (objetoSinc)
                {
                    listaContextoWCF.Remove(OperationContext.Current.SessionId);
                }
            }
            catch { }
        }
    }
}
