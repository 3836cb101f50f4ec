/*
 * Event data carrying a page number; the property stores and returns any value, zero or negative
 * included, without validation.
 */
using System;

namespace TELVOVIO.Modulos.DML
{
    public class EventArgsPaginacao : EventArgs
    {
        #region Propriedades
        private Int32 numeroPagina;
        public Int32 NumeroPagina
        {
            get
            {
                return this.numeroPagina;
            }
            set
            {
                this.numeroPagina = value;
            }
        }
        #endregion
    }
}
