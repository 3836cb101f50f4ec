/*
 * Holds the result of one pipeline step: a success flag, error text with details, and the action
 * the pipeline takes next. SeguirEsteira builds the success outcome. PararEsteira and the
 * two-argument constructor build the stop outcome; the constructor leaves Sucesso at its default
 * of false.
 */
using TELVOVIO.ZALRADORPadrao.DML;
using System;
using System.Collections.Generic;

namespace TELVOVIO.ZALRADORPadrao.Modelos
{
    [Serializable]
    public class OutputProcessaEsteira
    {
        public bool Sucesso { get; set; }
        public string MensagemErro { get; set; }
        public List<string> DetalhesErro { get; set; }
        public DML.Tipos.TipoAcaoProcessoEsteira TipoAcaoProcessoEsteira { get; set; }

        /// <summary>
        /// Parameterless constructor, needed for serializers; leaves Sucesso false and the action
        /// FinalizarEsteira.
        /// </summary>
        public OutputProcessaEsteira() { }

        /// <summary>
        /// Passing null as detalhesErro makes the List constructor throw ArgumentNullException.
        /// </summary>
        public OutputProcessaEsteira(string mensagemErro, params string[] detalhesErro)
        {
            this.MensagemErro = mensagemErro;
            this.DetalhesErro = new List<string>(detalhesErro);
            this.TipoAcaoProcessoEsteira = DML.Tipos.TipoAcaoProcessoEsteira.PararEsteira;
        }

        /// <summary>
        /// A property, not a field, so every read returns a new instance and a caller that edits it
        /// does not affect others.
        /// </summary>
        public static OutputProcessaEsteira SeguirEsteira
            => new OutputProcessaEsteira { Sucesso = true, TipoAcaoProcessoEsteira = DML.Tipos.TipoAcaoProcessoEsteira.SeguirEsteira };

        /// <summary>
        /// Sets the same fields as the constructor, but sets Sucesso to false explicitly.
        /// </summary>
        public static OutputProcessaEsteira PararEsteira(string mensagemErro, params string[] detalhesErro)
            => new OutputProcessaEsteira { Sucesso = false, MensagemErro = mensagemErro, DetalhesErro = new List<string>(detalhesErro), TipoAcaoProcessoEsteira = DML.Tipos.TipoAcaoProcessoEsteira.PararEsteira };
    }
}
