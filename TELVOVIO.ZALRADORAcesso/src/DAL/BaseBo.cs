/*
 * Holds an installation code and a transactional dispatcher as plain settable properties with no
 * checks, so both stay null until a caller assigns them.
 */
using TELVOVIO.Dados;

namespace TELVOVIO.ZALRADORAcesso.DAL
{
    class BaseBo
    {
        string codInstalacao;
        DispatcherTransacionalJD dspTransacional;

        public string CodigoInstalacao
        {
            get { return codInstalacao; }
            set { codInstalacao = value; }
        }

        public DispatcherTransacionalJD DSPTransacional
        {
            get { return dspTransacional; }
            set { dspTransacional = value; }
        }
    }
}
