using System;
using System.Diagnostics;
using System.Globalization;

namespace JaldeMex.Automation.SoMachineBasic.Common.CommonHelper
{
    /// <summary>
    /// Logging on behalf of any object, written through System.Diagnostics.Trace.
    /// </summary>
    public static class LogExtensions
    {
        public static void LogInfo(this object source, string format, params object[] args)
        {
            Trace.TraceInformation(Prefix(source) + string.Format(CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// Logs a warning for the exception, with the object involved dumped as text.
        /// </summary>
        public static void LogWarnWithDump(this object source, string format, Exception exception, object dump)
        {
            Trace.TraceWarning(Prefix(source) + string.Format(CultureInfo.InvariantCulture, format, exception, dump));
        }

        private static string Prefix(object source)
        {
            return source == null ? string.Empty : source.GetType().Name + ": ";
        }
    }
}
