using System;
using System.IO;

    /// <summary>
    /// A helper class to supplement in logging.
    /// </summary>
    public class Log
    {
        /// <summary>
        /// The server path where the log files will be stored.
        /// </summary>
        private string _serverLoc = string.Empty;

        /// <summary>
        /// Sets the server path.
        /// </summary>
        /// <param name="location"></param>
        public Log(string location)
        {
            // DebugLog.txt and SysLog.txt are written in this folder, joined with a backslash.
            _serverLoc = location;
        }

        /// <summary>
        /// Debugger log. Catches the debug messages from the executing methods.
        /// </summary>
        /// <param name="msg">The debug message.</param>
        public void DebugLog(string msg)
        {
            // Each call opens the file for append, writes one line such as "[<time>] - msg" and
            // closes it again.
            using (StreamWriter log = new StreamWriter(_serverLoc + @"\DebugLog.txt", true))
            {
                log.WriteLine(string.Format("[{0}] - {1}", DateTime.Now.ToString(), msg));
            }
        }

        /// <summary>
        /// System log. Catches the important information from the executing methods.
        /// </summary>
        /// <param name="msg">The system message.</param>
        public void SysLog(string msg)
        {
            using (StreamWriter log = new StreamWriter(_serverLoc + @"\SysLog.txt", true))
            {
                log.WriteLine(string.Format("[{0}] - {1}", DateTime.Now.ToString(), msg));
            }
        }
    }
