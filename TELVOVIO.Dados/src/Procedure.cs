namespace TELVOVIO.Dados
{
    /// <summary>
    /// Script de uma procedure lido da pasta Procs/&lt;UDL&gt; do diretório base.
    /// </summary>
    public class Procedure
    {
        /// <summary>
        /// Nome da procedure (nome do arquivo sem a extensão .sql).
        /// </summary>
        public string Nome { get; set; }

        /// <summary>
        /// Nome da UDL da base onde a procedure é criada.
        /// </summary>
        public string Udl { get; set; }

        /// <summary>
        /// Texto do CREATE PROCEDURE.
        /// </summary>
        public string Script { get; set; }
    }
}
