using System;
using System.Globalization;
using System.IO;

namespace Ixlelin.Framework.Util
{
    /// <summary>
    /// Trace lines, appended to the temp folder's ixlelin/&lt;file&gt;.log.
    /// </summary>
    public static class ZZTrace
    {
        /// <summary>
        /// One lock for every file. It orders writes from threads of this process only.
        /// </summary>
        private static readonly object objLock = new object();

        // Debug lines are written only while this is true
        public static bool IXLELIN_DEBUG_LOG = false;

        public static void Debug(string cFile, string cText)
        {
            if (IXLELIN_DEBUG_LOG)
            {
                Write(cFile, "DEBUG " + cText);
            }
        }

        public static void Error(string cFile, Exception objException)
        {
            // The exception's ToString carries its type, message and stack trace.
            Write(cFile, "ERROR " + objException);
        }

        public static void Error(string cFile, string cText)
        {
            Write(cFile, "ERROR " + cText);
        }

        // a failure to write is swallowed: tracing never breaks the page
        private static void Write(string cFile, string cText)
        {
            try
            {
                string cFolder = Path.Combine(Path.GetTempPath(), "ixlelin");
                // Stamped before the lock is taken, so under contention lines may land slightly
                // out of time order.
                string cLine = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + " " + cText + Environment.NewLine;
                lock (objLock)
                {
                    // Created on every write, so a folder deleted while running comes back.
                    Directory.CreateDirectory(cFolder);
                    File.AppendAllText(Path.Combine(cFolder, cFile + ".log"), cLine);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
