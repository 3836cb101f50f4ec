/*
 * Describes an origin by its TiposOrigem kind, a name and an integer size, as serializable get/set
 * properties with no validation. Tamanho starts at 0 and Nome at null.
 */
using System;

namespace TELVOVIO.Modulos.DML
{
    [Serializable]
    public class ParametroOrigemBase
    {
        private TiposOrigem tipo;
        private string nome;
        private int tamanho;

        public TiposOrigem Tipo
        {
            get { return this.tipo; }
            set { this.tipo = value; }
        }

        public string Nome
        {
            get { return this.nome; }
            set { this.nome = value; }
        }

        public int Tamanho
        {
            get { return this.tamanho; }
            set { this.tamanho = value; }
        }
    }
}
