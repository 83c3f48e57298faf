#region Using directives

using System;
using System.IO;

#endregion

namespace DbUpdate
{
    /// <summary>
    /// The log XmlDbUpdate writes its messages to.
    /// </summary>
    class AppLog
    {
        #region Data Members
        private string LogFile;
        #endregion

        #region Public Members
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="FileName">File the messages are appended to.</param>
        public AppLog(string FileName)
        {
            // The file is created on first write if it does not exist.
            LogFile = FileName;
        }

        /// <summary>
        /// Write a message, with the time, to the log file.
        /// </summary>
        /// <param name="Msg">The message.</param>
        public void WriteMsg(string Msg)
        {
            // Opens, appends and closes on each call. The "s" format gives a sortable
            // yyyy-MM-ddTHH:mm:ss stamp.
            File.AppendAllText(LogFile, DateTime.Now.ToString("s") + " " + Msg + Environment.NewLine);
        }
        #endregion
    }
}
