/*
 * Keeps one process-wide Log object, created on first read of Instance, and stores a log file path
 * given whole or as a folder and file name.
 */
using System;
using System.IO;

namespace SimpleSend.BLL
{
    public sealed class Log
    {
        private static volatile Log instance;
        private static object syncRoot = new Object();

        private string m_logFileName;

        private Log()
        {
        }

        public static Log Instance
        {
            get
            {
                if (instance == null)
                {
                    // APPLY The double-check pattern
                    lock (syncRoot)
                    {
                        // Checked again inside the lock so two threads that both saw null do not
                        // each create a Log.
                        if (instance == null)
                        {
                            instance = new Log();
                        }
                    }
                }
                return instance;
            }
        }

        public void Initialize(string directory, string logFileName)
        {
            // Path.Combine joins folder and name, e.g. logs and a.log give logs\a.log on Windows.
            Initialize(Path.Combine(directory, logFileName));
        }

        public void Initialize(string logFileName)
        {
            m_logFileName = logFileName;
        }

        public void WriteException(Exception ex)
        {
            
        }
    }
}
