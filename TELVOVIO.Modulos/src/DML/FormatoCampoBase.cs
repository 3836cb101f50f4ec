/*
 * Holds a maximum length for a field format; the property stores any integer as given, without
 * range checks.
 */
using System;

namespace TELVOVIO.Modulos.DML
{
    public class FormatoCampoBase
    {
        private Int32 maxLength;
        public Int32 MaxLength
        {
            get
            {
                return this.maxLength;
            }
            set
            {
                this.maxLength = value;
            }
        }
    }
}
