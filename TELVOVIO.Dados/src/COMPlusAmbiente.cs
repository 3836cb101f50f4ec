using System;
using System.Collections.Generic;
using System.EnterpriseServices;

namespace TELVOVIO.Dados
{
    /// <summary>
    /// executa ações especificas para uso da datalib em ambiente COM+
    /// </summary>
    public class COMPlusAmbiente
    {
        /// <summary>
        /// Cached after the first check; null means the check has not run yet.
        /// </summary>
        private static bool? existeComPlus;
        /// <summary>
        /// Maps a COM+ activity to the installation code chosen for it, so separate activities can
        /// use different installations in the same process.
        /// </summary>
        private static Dictionary<Guid, string> listaContextoCOMPlus;
        /// <summary>
        /// Guards listaContextoCOMPlus: activities on different threads read and change it.
        /// </summary>
        private static object objetoSinc = new object();
        /// <summary>
        /// recupera valor booleando sobre a existencia do COM+ no ambiente
        /// </summary>
        /// <returns></returns>
        public static bool ExisteComPlus()
        {
            if (!(existeComPlus == null))
            {
                return existeComPlus.Value;
            }

            try
            {
                Guid id = ContextUtil.ActivityId;
                existeComPlus = true;
            }
            catch
            {
                // isso é propositado
                // A failed read of ActivityId leaves the cached result false for the rest of the
                // process.
                existeComPlus = false;
            }

            return existeComPlus.Value;
        }

        /// <summary>
        /// Obtém o codigo da instalação a ser utilizado
        /// </summary>
        /// <returns>codigo atualmente armazenadado para instalação</returns>
        public static string CodInstalacao()
        {
            // Empty is returned outside COM+, before any code is assigned, or when this activity
            // has no entry.
            string codigoInstalacao = string.Empty;

            if (ExisteComPlus())
            {
                try
                {
                    Guid id = ContextUtil.ActivityId;
                    // garante que nao sera nulo
                    lock (objetoSinc)
                    {
                        if (listaContextoCOMPlus != null)
                        {
                            codigoInstalacao = listaContextoCOMPlus[id];
                        }
                    }
                } // isto sera verdade apenas se nao existir o id no dictonary.
                catch { }
            }
            return codigoInstalacao;
        }

        /// <summary>
        /// Associa um código de instalação a ser usado para acesso à instalação
        /// desejado, lembrar de limpar, caso a instalação seja outra
        /// </summary>
        /// <param name="pcodInstalacao">
        /// Codigo desejado da instalação
        /// </param>
        /// <seealso cref="RemoveId"/>
        public static void AtribuirCodInstalacao(string pcodInstalacao)
        {
            if (!ExisteComPlus())
            {
                return;
            }
            // testa se tem id, se nao tiver para de executar.
            try
            {
                Guid id = ContextUtil.ActivityId;
                lock (objetoSinc)
                {
                    if (listaContextoCOMPlus == null)
                    {
                        listaContextoCOMPlus = new Dictionary<Guid, string>();
                    }
                    // The indexer overwrites any earlier code for the same activity instead of
                    // throwing on a duplicate key.
                    listaContextoCOMPlus[id] = pcodInstalacao;
                }
            }
            catch { }
        }

        /// <summary>
        /// Cancela a associação com o código da instalação, sendeo assim
        /// será utilizado a configuração no ini ou no arquivo web.config
        /// </summary>
        public static void RemoveId()
        {
            if (!ExisteComPlus())
            {
                return;
            }
            try
            {
                // Removing an activity that has no entry does nothing; an exception thrown when
                // the map was never created is swallowed.
                Guid id = ContextUtil.ActivityId;
                lock (objetoSinc)
                {
                    listaContextoCOMPlus.Remove(id);
                }
            }
            catch { }
        }
    }
}
