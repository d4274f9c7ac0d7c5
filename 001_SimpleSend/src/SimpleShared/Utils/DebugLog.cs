/*
 * Wraps Simple.FileFunctions.DebugLog and gates writes and saves on the SendDebug setting. Each
 * AddToLog and SaveLog call rereads the setting and pushes it into the underlying logger's Enabled
 * flag, so a change takes effect on the next call. ResetLog is passed through without the gate.
 */
namespace SimpleShared.Utils
{
    public static class DebugLog
    {
        public static string FileName
        {
            get { return Simple.FileFunctions.DebugLog.FileName; }
            set { Simple.FileFunctions.DebugLog.FileName = value; }
        }

        public static string LogText
        {
            get { return Simple.FileFunctions.DebugLog.LogText; }
        }

        public static void AddToLog(string sLineToAdd,
            Simple.FileFunctions.DiagLevel level = Simple.FileFunctions.DiagLevel.Information)
        {
            if (!ApplyGate())
                return;
            Simple.FileFunctions.DebugLog.AddToLog(sLineToAdd, level);
        }

        public static void SaveLog()
        {
            if (!ApplyGate())
                return;
            Simple.FileFunctions.DebugLog.SaveLog();
        }

        public static void ResetLog()
        {
            Simple.FileFunctions.DebugLog.ResetLog();
        }

        /// <summary>
        /// If reading the setting throws for any reason, logging is turned off instead of the
        /// exception reaching the caller.
        /// </summary>
        private static bool ApplyGate()
        {
            bool enabled;
            try
            {
                enabled = RegSettings.Instance.SendDebug;
            }
            catch
            {
                enabled = false;
            }
            Simple.FileFunctions.DebugLog.Enabled = enabled;
            return enabled;
        }
    }
}
