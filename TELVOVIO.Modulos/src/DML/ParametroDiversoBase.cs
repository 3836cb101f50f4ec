/*
 * Holds two serializable string settings, PictureCliente and UltimaOperacao, as plain get/set
 * properties with no checks. Both stay null until assigned, and binary serialization keys their
 * values by private field name.
 */
using System;

namespace TELVOVIO.Modulos.DML
{
    [Serializable]
    public class ParametroDiversoBase
    {
        #region variaveis Privadas
        private string pictureCliente;
        private string ultimaOperacao;
        #endregion

        public string PictureCliente
        {
            get
            {
                return this.pictureCliente;
            }
            set
            {
                this.pictureCliente = value;
            }
        }

        public string UltimaOperacao
        {
            get
            {
                return this.ultimaOperacao;
            }
            set
            {
                this.ultimaOperacao = value;
            }
        }

    }
}
