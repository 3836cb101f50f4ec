namespace TELVOVIO.Modulos.DML
{
    /// <summary>
    /// Classe que indica se a origem possui acesso e caso possua as origens que são permitidas
    /// </summary>
    [System.Serializable]
    public class AcessoOrigem3O
    {
        #region Atributos

        /// <summary>
        /// False until set; the serializer writes it even when Origens is empty, so an empty list
        /// with false means no access and not an unread value.
        /// </summary>
        private bool possuiAcesso;
        private System.Collections.Generic.List<string> origens;

        #endregion

        #region Propriedades

        /// <summary>
        /// Indica que a origem tem como ser usada
        /// </summary>
        public bool PossuiAcesso
        {
            get { return this.possuiAcesso; }
            set { this.possuiAcesso = value; }
        }

        /// <summary>
        /// Indica todas as origens que estão habilitadas para serem usadas caso seja possível usar a origem
        /// </summary>
        public System.Collections.Generic.List<string> Origens
        {
            get
            {
                // Lazy creation means callers and XmlSerializer can add to Origens without a null
                // check; setting null is allowed and the next get replaces it with a new empty
                // list.
                if (this.origens == null)
                {
                    this.origens = new System.Collections.Generic.List<string>();
                }
                return this.origens;
            }
            set { this.origens = value; }
        }
        #endregion
    }
}
