using System.Diagnostics;

namespace ElleLix.Diagnostics
{
    /// <summary>
    /// Writes the library's log lines through System.Diagnostics tracing, so that any configured
    /// trace listener receives them.
    /// </summary>
    public static class Logger
    {
        public static void LogError(string message)
        {
            Trace.TraceError(message);
        }

        public static void LogWarning(string message)
        {
            Trace.TraceWarning(message);
        }

        public static void LogInfo(string message)
        {
            Trace.TraceInformation(message);
        }

        public static void LogTrace(string message)
        {
            Trace.WriteLine(message, "Trace");
        }
    }
}
