/*
 * Builds timed log entries for one device in two halves: a start text naming the command and its
 * values, then a Success or Failure word with optional returned data. Entries go to a window
 * buffer, and also to a file buffer when LogFileEnable is set. Neither half does anything unless
 * LogEnable is set. Each finish counts a line, trims the window's oldest line once 256 are held,
 * and passes the whole window text to cbAppendLog subscribers.
 */
using System;
using System.Text;
using System.Globalization;

namespace A3p0Comms
{
    public class Log
    {

        public delegate void cbAppendLogHandler(string str);
        public event cbAppendLogHandler cbAppendLog;

        public bool LogEnable;
        public bool LogFileEnable;
        

        private StringBuilder fileLog;
        private StringBuilder windowLog;

        private const int writeThreshold = 4096;
        private const int maxWindowLines = 256;
        private int lineCount;

        private readonly string deviceName;
        private readonly string deviceSerialNumber;

        public Log(string deviceName, string serialNumber)
        {
            this.deviceName = deviceName;
            this.deviceSerialNumber = serialNumber;

            windowLog = new StringBuilder();
            fileLog = new StringBuilder();
        }


        /// <summary>
        /// The window copy gets a date in front of the time and starts on a new line, so the
        /// matching LogEntryFinish text lands at its end. The file copy has no newline until the
        /// finish appends one.
        /// </summary>
        public void LogEntryStart(string commandName, string values = "")
        {
            if (!LogEnable)
            {
                return;
            }

            string entry = DateTime.Now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture) + " >> ";
            entry = entry + "[" + deviceName + " " + deviceSerialNumber + "] <" + commandName + "> " + values + " ...";

            if (LogFileEnable)
                fileLog.Append(entry);

            entry = DateTime.Now.ToString("yyyy - MM - dd ", CultureInfo.InvariantCulture) + entry;

            windowLog.Append(Environment.NewLine + entry);
        }

        public void LogEntryFinish(bool status, string returnData = "")
        {
            if (!LogEnable)
            {
                return;
            }

            string entry;

            if (returnData == "")
                entry = status ? "Success" : "Failure";
            else
                entry = status ? "Success: " + returnData : "Failure: " + returnData;

            if (LogFileEnable)
                fileLog.AppendLine(entry);

            windowLog.Append(entry);

            RefreshLog();
        }

        /// <summary>
        /// Removes characters up to and including the first '\n'; the scan stops after 2000
        /// characters or at the end of the buffer.
        /// </summary>
        private void RemoveFirstLine(ref StringBuilder sb)
        {
            int i = 0;

            while ((sb[i++] != '\n') && (i < 2000) && (i < sb.Length)) ;

            if (i == 1000)
            {
                throw new Exception("First line is too long");
            }

            sb.Remove(0, i);
        }

        /// <summary>
        /// The file buffer is passed on and cleared once it exceeds 4096 characters. lineCount
        /// stops rising at 256, and from then on every finished entry drops one old window line.
        /// </summary>
        private void RefreshLog()
        {
            if (LogFileEnable && (fileLog.Length > writeThreshold))
            {
                RefreshLogFile(ref fileLog);

                fileLog.Clear();
            }

            if (lineCount >= maxWindowLines)
                RemoveFirstLine(ref windowLog);
            else
                lineCount++;

            cbAppendLog?.Invoke(windowLog.ToString());
        }

        private void RefreshLogFile(ref StringBuilder sb)
        {


        }

    }
    /// <summary>
    /// Unlike ComponentLogEntryStartMethod, this also takes the board the entry belongs to.
    /// </summary>
    public delegate void LogEntryStartMethod(HIDBoard board, string commandName, string value);

}
