/*
 * Contract for a sink that takes one log text through GravarLog.
 */
namespace TELVOVIO.Util
{
    public interface ILog
    {
        void GravarLog(string pLog);
    }
}
