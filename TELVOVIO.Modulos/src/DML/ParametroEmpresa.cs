/*
 * Holds a company's name together with its Endereco, CpfCnpj and RgIe objects as a serializable
 * record with plain get/set properties.
 */
using System;

namespace TELVOVIO.Modulos.DML
{
    [Serializable]
    public class ParametroEmpresa
    {
        #region variaveis privadas
        private string nome;
        private Endereco endereco;
        private CpfCnpj cpfCnpj;
        private RgIe rgIe;
        #endregion

        #region propriedades

        public string Nome
        {
            get { return this.nome; }
            set { this.nome = value; }
        }

        public Endereco Endereco
        {
            get { return this.endereco; }
            set { this.endereco = value; }
        }

        public CpfCnpj CpfCnpj
        {
            get { return this.cpfCnpj; }
            set { this.cpfCnpj = value; }
        }

        public RgIe RgIe
        {
            get { return this.rgIe; }
            set { this.rgIe = value; }
        }
        #endregion

        /// <summary>
        /// Creates the three nested objects up front so callers can set their members without a
        /// null check. Nome stays null, and the setters can still replace a nested object with
        /// null.
        /// </summary>
        public ParametroEmpresa()
        {
            this.endereco = new Endereco();
            this.cpfCnpj = new CpfCnpj();
            this.rgIe = new RgIe();
        }
    }
}
