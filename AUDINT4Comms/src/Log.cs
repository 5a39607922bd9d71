using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace AUDINT4Comms
{
    /// <summary>
    /// Collects command log entries for a window view and a file buffer; each entry is opened by
    /// LogEntryStart and closed by LogEntryFinish.
    /// </summary>
    public class Log
    {
        public bool LogEnable;
        public bool LogFileEnable;

        private StringBuilder fileLog;
        private StringBuilder windowLog;

        /// <summary>
        /// The file buffer is passed on only once it exceeds this many characters.
        /// </summary>
        private const int writeThreshold = 4096;
        /// <summary>
        /// The window keeps about this many entries; each entry after that removes the oldest line.
        /// </summary>
        private const int maxWindowLines = 256;
        private int lineCount;

        //Delegate
        public delegate void cbAppendLogHandler(string str);

        //Raised with the accumulated window log
        public event Log.cbAppendLogHandler cbAppendLog;

        public Log()
        {
            windowLog = new StringBuilder();
            fileLog = new StringBuilder();
        }

        /// <summary>
        /// Begin a log entry in the format:
        /// [dev family] [dev serial number] <commandName> ...
        /// </summary>
        public void LogEntryStart(DeviceInfo dev, string commandName)
        {
            // A start and its finish must see the same LogEnable value, or entries end up half
            // written.
            if (LogEnable == false) return;

            // The entry is left open with "..." and closed by the status text from LogEntryFinish.
            string s1 = "[" + dev.DeviceString + " " + dev.SerialString + "" +
                "] <" + commandName + ">  ...";

            //Update the log file
            if (LogFileEnable)
                fileLog.Append(GetLogLineStart() + s1);

            //Update the log window
            windowLog.Append(Environment.NewLine + GetLogLineStartForWindow() + s1);
        }

        /// <summary>
        /// Begin a log entry in the format:
        /// [dev family] [dev serial number] <commandName> values ...
        /// </summary>
        public void LogEntryStart(DeviceInfo dev, string commandName, string values)
        {
            if (LogEnable == false) return;

            string s1 = "[" + dev.DeviceString + " " + dev.SerialString + "" +
                "] <" + commandName + "> " + values + " ...";

            //Update the log file
            if (LogFileEnable)
                fileLog.Append(GetLogLineStart() + s1);

            //Update the log window
            windowLog.Append(Environment.NewLine + GetLogLineStartForWindow() + s1);
        }

        /// <summary>
        /// Finish a log entry with "Success" or "Failure"
        /// </summary>
        public void LogEntryFinish(bool status)
        {
            if (LogEnable == false) return;

            string s1 = status ? "Success" : "Failure";

            //Update the log file
            if (LogFileEnable)
                fileLog.AppendLine(s1);

            //Update the log window
            windowLog.Append(s1);

            WriteLog();
        }

        /// <summary>
        /// Finish a log entry with "Success" or "Failure" with returned data
        /// </summary>
        public void LogEntryFinish(bool status, string returnData)
        {
            if (LogEnable == false) return;

            string s1 = status ? "Success: " + returnData : "Failure: " + returnData;

            //Update the log file
            if (LogFileEnable)
                fileLog.AppendLine(s1);

            //Update the log window
            windowLog.Append(s1);

            WriteLog();
        }

        /// <summary>
        /// Removes the first line from the given log StringBuilder.
        /// Discards the line's last character because that's the '\n'.
        /// </summary>
        private void RemoveFirstLine(ref StringBuilder sb)
        { 
            // Scans up to and including the first '\n' and removes that many characters.
            int charCount = 0;
            while (sb[charCount++] != '\n' && charCount < 2000 && charCount < sb.Length);

            // The scan stops at 2000, so this check fires only when no newline was found within
            // that limit.
            if (charCount == 2000 && sb[charCount - 1] != '\n')
                throw new Exception("First line is too long");

            sb.Remove(0, charCount);
        }

        /// <summary>
        /// Write to the log file and update the window when necessary
        /// </summary>
        private void WriteLog()
        {
            if (LogFileEnable && fileLog.Length > writeThreshold)
            {
                WriteLogFile(ref fileLog);
                fileLog.Clear();
            }

            // Once full, each new entry removes one line from the front, so the line count stays
            // at the maximum.
            if (lineCount >= maxWindowLines)
                RemoveFirstLine(ref windowLog);
            else
                lineCount++;

            // Listeners get the full window text each time, not just the new entry.
            SetLogBoxText(windowLog);
        }

        /// <summary>
        /// Updates the log box in the Utility form with the accumulated log
        /// </summary>
        private void SetLogBoxText(StringBuilder sb)
        {
            // Runs on the calling thread; handlers that touch UI controls need to marshal the call
            // themselves.
            cbAppendLog?.Invoke(sb.ToString());
        }

        private void WriteLogFile(ref StringBuilder sb) 
        {
   
        }

        /// <summary>
        /// Returns the date and time formatted for the beginning of a log file entry
        /// </summary>
        private string GetLogLineStart()
        {
            // Invariant culture keeps the timestamp format the same on every locale.
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + " >> ";
        }

        /// <summary>
        /// Returns the time formatted for the beginning of a log window entry
        /// </summary>
        private string GetLogLineStartForWindow()
        {
            return DateTime.Now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture) + " >> ";
        }
    }
}
