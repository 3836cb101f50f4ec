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
        /// Worked out on the first call and cached for the rest of the process; a null
        /// OperationContext on that call fixes the result at false.
        /// </summary>
        private static bool? existeWCF;

        /// <summary>
        /// Maps each WCF session ID to its installation code; the dictionary is static, so all
        /// sessions share it.
        /// </summary>
        private static Dictionary<string, string> listaContextoWCF;

        public static bool ExisteWCF()
        {
            if (!existeWCF.HasValue)
            {
                try
                {
                    existeWCF = false;
                    if (OperationContext.Current != null)
                    {
                        existeWCF = true;
                    }
                }
                catch { }
            }
            return (bool)existeWCF;
        }

        public static string CodInstalacao()
        {
            string _codInstalacao = string.Empty;
            if (ExisteWCF())
            {
                try
                {
                    // A session with no registered code raises KeyNotFoundException, which is
                    // caught, so the result is empty.
                    if ((OperationContext.Current != null) && (listaContextoWCF != null))
                    {
                        _codInstalacao = listaContextoWCF[OperationContext.Current.SessionId];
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
                if (listaContextoWCF == null)
                {
                    listaContextoWCF = new Dictionary<string, string>();
                }
                // Assigning through the indexer replaces the code for a session that already has
                // one.
                listaContextoWCF[OperationContext.Current.SessionId] = pcodInstalacao;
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
                // If nothing was ever registered the list is null, and the resulting exception is
                // swallowed.
                listaContextoWCF.Remove(OperationContext.Current.SessionId);
            }
            catch { }
        }
    }
}
