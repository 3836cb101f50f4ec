using System;

namespace TELVOVIO.Util.Atributos
{
    /// <summary>
    /// Atributo para otimizar a identificação de Rotas com Rotinas
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class RotaRotina : Attribute
    {
        /// <summary>
        /// Nome da Chave de Rotina
        /// </summary>
        public string NomeRotinaAcesso { get; }

        /// <summary>
        /// Rotinas relacionadas
        /// </summary>
        /// <remarks>
        /// A relação se baseia no agrupamento dos elementos
        /// </remarks>
        public string[] Linked { get; }

        /// <summary>
        /// Rotina principal para o agrupamento
        /// </summary>
        public string Root { get; }

        /// <summary>
        /// Linked collects every trailing argument, so it is an empty array, not null, when none
        /// are given.
        /// </summary>
        public RotaRotina(string nomeRotinaAcesso, string root, params string[] linked)
        {
            NomeRotinaAcesso = nomeRotinaAcesso;
            Root = root;
            Linked = linked;
        }
    }
}
