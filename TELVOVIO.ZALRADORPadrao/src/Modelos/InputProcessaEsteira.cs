/*
 * Input holding a proposal number and user code, plus an extension that validates it: null throws
 * ArgumentNullException.
 */
using System;

namespace TELVOVIO.ZALRADORPadrao.Modelos
{
    [Serializable]
    public sealed class InputProcessaEsteira
    {
        public int NumeroProposta { get; set; }
        public int CodigoUsuario { get; set; }
    }

    public static class InputProcessaEsteiraExtensions
    {
        public static void ThrowsIfInvalid(this InputProcessaEsteira input)
        {
            if(input == null)
            {
                throw new ArgumentNullException(nameof(input));
            }

            // Zero is the int default, so an unset field fails here; negative numbers pass this
            // check.
            if(input.NumeroProposta == 0 || input.CodigoUsuario == 0)
            {
                throw new ArgumentException("Número da proposta e código do usuário são de preenchimento obrigatório.");
            }
        }
    }
}
