/*
 * Holds the ".txt" extension that LogFile appends to its log file names.
 */
namespace TELVOVIO.Util
{
    internal class LogConst
    {
        public const string ExtencaoLog = ".txt";
    }
}
