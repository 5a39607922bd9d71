/*
 * Builds a command log in two buffers: a file text, and a window text that is handed to listeners
 * through cbAppendLog. Each entry takes two calls. LogEntryStart writes a timestamp, the device
 * and the command name. LogEntryFinish adds Success or Failure and then calls WriteLog. WriteLog
 * passes the file text on once it exceeds 4096 characters, then clears it, and limits the window
 * text to about 256 entries by dropping its oldest line. Nothing is recorded while LogEnable is
 * false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;

namespace AUDINT2Comms
{
    public class Log
    {
        /// <summary>
        /// Both flags default to false, so callers must set LogEnable, and LogFileEnable for the
        /// file buffer, before anything is recorded.
        /// </summary>
        public bool LogEnable;
        public bool LogFileEnable;

        public delegate void cbAppendLogHandler(string str);
        public event cbAppendLogHandler cbAppendLog;

        
        StringBuilder fileLog;
        StringBuilder windowLog;

        const int writeThreshold = 4096;
        const int maxWindowLines = 256;
        /// <summary>
        /// Counts WriteLog calls up to maxWindowLines; once it reaches that value, each further
        /// call removes one line instead.
        /// </summary>
        int lineCount;


        public Log()
        {
            windowLog = new StringBuilder();
            fileLog = new StringBuilder();
        }

        public void LogEntryStart(DeviceInfo dev, string commandName)
        {
            if(!LogEnable) return;

            string entryStart;
            if (dev != null)
            {
                entryStart = '[' + dev.DeviceString + ' ' + dev.SerialString + "] <" + commandName + ">  ...";
            }
            else
            {
                // Without a device the entry is tagged as a null device, so the command is still
                // logged.
                entryStart = "[NULL DEVICE] <" + commandName + ">  ...";
            }

            if (LogFileEnable)
            {
                // The file text gets no leading newline here. LogEntryFinish ends the line with
                // AppendLine, so each complete file line holds one entry.
                fileLog.Append(GetLogLineStart() + entryStart );
            }
            // The window text puts the newline before each entry instead, so the finish text lands
            // on the same line.
            windowLog.Append(Environment.NewLine + GetLogLineStartForWindow() + entryStart );
        }

        public void LogEntryStart(DeviceInfo dev, string commandName, string values)
        {
            if (!LogEnable) return;

            string entryStart;
            if (dev != null)
            {
                entryStart = '[' + dev.DeviceString + ' ' + dev.SerialString + "] <" + commandName + "> " + values + " ...";
            }
            else
            {
                entryStart = "[NULL DEVICE] <" + commandName + "> " + values + " ...";
            }

            if (LogFileEnable)
            {
                fileLog.Append(GetLogLineStart() + entryStart );
            }
            windowLog.Append(Environment.NewLine + GetLogLineStartForWindow() + entryStart );
        }

        public void LogEntryFinish(bool status)
        {
            if (!LogEnable) return;

            string entryFinish;
            if (status)
            {
                entryFinish = "Success";
            }
            else
            {
                entryFinish = "Failure";
            }

            if (LogFileEnable)
            {
                fileLog.AppendLine( entryFinish );
            }
            windowLog.Append( entryFinish );
            WriteLog();
        }

        public void LogEntryFinish(bool status, string returnData)
        {
            if (!LogEnable) return;

            string entryFinish;
            if (status)
            {
                entryFinish = "Success: " + returnData;
            }
            else
            {
                entryFinish = "Failure: " + returnData;
            }

            if (LogFileEnable)
            {
                fileLog.AppendLine( entryFinish );
            }
            windowLog.Append( entryFinish );
            WriteLog();
        }

        /// <summary>
        /// Removes text up to and including the first '\n', scanning at most 2000 characters. If
        /// there is no newline within 2000 characters an exception is thrown; a shorter text with
        /// no newline is removed whole.
        /// </summary>
        private void RemoveFirstLine(ref StringBuilder sb)
        {
            int posIndex = 0;

            do
            {
                posIndex++;
            } while ((sb[posIndex - 1] != '\n') && (posIndex < (2000)) && (posIndex < (sb.Length)));

            if ((posIndex == 2000) && (sb[posIndex - 1] != '\n'))
            {
                // must have been a really long line with no line breaks
                throw new Exception("First line is too long");
            }
            else
            {
                sb.Remove(0, posIndex);
            }
            
         
        }
        

        public void WriteLog()
        {
            // Write to the log file if it is enabled and the text is getting too long
            if ( LogFileEnable && ( fileLog.Length > writeThreshold ))
            {
                // Once the file text exceeds 4096 characters, it is handed to WriteLogFile and
                // then emptied, so the buffer starts again from zero.
                WriteLogFile( ref fileLog );
                fileLog.Clear();
            }
            // Write to the window but keep the window from getting too big
            if ( lineCount >= maxWindowLines)
            {
                // The window text begins with a newline, so the first removal takes only that
                // leading break; each later removal takes the oldest entry.
                RemoveFirstLine( ref windowLog);
            }
            else
            {
                lineCount ++;
            }
            
            // Listeners receive the whole window text each time, not just the newest entry.
            SetLogBoxText(windowLog);

 
        }

        private void SetLogBoxText(StringBuilder sb)
        {
            cbAppendLog?.Invoke(sb.ToString());
        }

        private void WriteLogFile(ref StringBuilder sb)
        {

        }

        private string GetLogLineStart()
        {
            // Invariant culture keeps the timestamp format the same in every locale. The file
            // stamp includes the date, while the window stamp shows only the time.
            return System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + " >> ";
        }

        private string GetLogLineStartForWindow()
        {
            return System.DateTime.Now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture) + " >> ";
        }
    }
}
