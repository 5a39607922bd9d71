/*
 * Builds log text in the public Log string and hands it out through the LogUpdated event.
 * LogMessage and LogMessage_TimeStamp only buffer text unless LogAction.logMsg is passed. The
 * byte-array, address and register-list methods always finish with UpdateLog. UpdateLog raises
 * LogUpdated with a null sender and then empties Log, so subscribers must copy Log inside their
 * handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace EVKitGUILibrary
{
    public class Logger
    {
        public event EventHandler LogUpdated;

        public enum LogAction { bufMsg = 0, logMsg = 1 };
        /// <summary>
        /// Holds only the text added since the last UpdateLog call.
        /// </summary>
        public string Log = "";

        // RichTextBox used to format the timestamp text
        private RichTextBox rtb = new RichTextBox();

        /// <summary>
        /// With the default bufMsg, the message stays in Log and is delivered with the next call
        /// that updates.
        /// </summary>
        public void LogMessage(string msg, LogAction msgAction = LogAction.bufMsg)
        {
            AddToLog(msg);

            if (msgAction == LogAction.logMsg)
            {
                UpdateLog();
            }
        }

        public void LogMessage_TimeStamp(string msg, LogAction msgAction = LogAction.bufMsg)
        {
            // Find bold section start position:
            // copy string to rtb
            // select string, make bold style, clear selection
            // AddToLog, AddSpace, AddToLog
            rtb.Clear();
            // rtb was just cleared, so boldStart is always 0 and the selection covers the whole
            // timestamp.
            int boldStart = rtb.Text.Length;
            rtb.AppendText(DateTime.Now.ToString("HH:mm:ss") + " >>");
            rtb.Select(boldStart, rtb.Text.Length - boldStart);
            rtb.SelectionFont = new Font(rtb.Font, FontStyle.Bold);
            rtb.DeselectAll();

            // The result reads like "14:03:07 >> message" followed by a newline.
            AddToLog_appendLine(rtb.Text);
            AddToLog_Space();
            AddToLog(msg);

            if (msgAction == LogAction.logMsg)
            {
                UpdateLog();
            }
        }

        /// <summary>
        /// Example: 20 bytes print as 15 hex pairs after "op = ", then 5 more on a line indented by
        /// the width of "op = ". The loop runs over the whole buffer. count only decides whether
        /// any bytes are printed.
        /// </summary>
        public void LogMessage_ByteArray(string opStr, int count, byte[] buf)
        {
            string startStr = opStr + " = ";
            string spaceStr = IndentString(startStr.Length);
            AddToLog_appendLine(startStr);
            if (count > 0)
            {
                int lineCount = 1;
                for (int index = 0; index < buf.Count(); index++)
                {
                    if (lineCount > 15)
                    {
                        AddToLog("");
                        AddToLog_appendLine(spaceStr);
                        lineCount = 1;
                    }
                    else
                    {
                        lineCount += 1;
                    }
                    AddToLog_appendLine(buf[index].ToString("X2"));
                    AddToLog_Space();
                }
            }

            AddToLog("");
            UpdateLog();
        }

        public void LogMessage_AddrData(int regAddr, int data = -1)
        {
            string Message = "";
            // A data value of -1 means address only, giving for example "Reg 0x1A".
            if (data == -1)
            {
                Message = string.Format("Reg 0x{0:X2}", regAddr);
            }
            else
            {
                Message = string.Format("Reg 0x{0:X2}, Data 0x{1:X2}", regAddr, data);
            }
            
            AddToLog(Message);
            UpdateLog();
        }

        public void LogMessage_WriteData_List(List<(int RegAddr, byte data)> listRegVal)
        {
            string Header = string.Format("dataOut(Reg,Data) [Count {0}] = ", listRegVal.Count);
            string spaceStr = IndentString(Header.Length);
            AddToLog_appendLine(Header);

            AddToLog_DataList(spaceStr, listRegVal);

            AddToLog("");
            UpdateLog();
        }

        public void LogMessage_ReadData_List(List<(int RegAddr, byte val)> listRegVal)
        {
            string Header = string.Format("dataIn(Reg,Data) [Count {0}] = ", listRegVal.Count());
            string spaceStr = IndentString(Header.Length);
            AddToLog_appendLine(Header);

            AddToLog_DataList(spaceStr, listRegVal);

            AddToLog("");
            UpdateLog();
        }

        /// <summary>
        /// Adds the closing newline, then notifies listeners. Listeners must read Log inside the
        /// handler, because it is emptied right after.
        /// </summary>
        private void UpdateLog()
        {
            AddToLog(""); // Final end-of-line

            LogUpdated?.Invoke(null, EventArgs.Empty); // Invoke Event
            Log = ""; // Log has been passed on, so clear old entries from temp string
        }

        private string TabString(int indents)
        {
            string barTabString = "";
            for (int index = 0; index < indents; index++)
            {
                barTabString += "\t";
            }
            return barTabString;
        }

        private string IndentString(int spaces)
        {
            string indentStr = "";
            for (int index = 0; index < spaces; index++)
            {
                indentStr += " ";
            }
            return indentStr;
        }

        /// <summary>
        /// AddToLog ends with a newline, while AddToLog_appendLine does not. The formatters mix the
        /// two to build a line piece by piece.
        /// </summary>
        private void AddToLog(string addition, int indentLevel = 0)
        {
            Log += (TabString(indentLevel) + addition + Environment.NewLine);
        }

        private void AddToLog_appendLine(string addition, int indentLevel = 0)
        {
            Log += TabString(indentLevel) + addition;
        }

        private void AddToLog_Space()
        {
            Log += " ";
        }

        /// <summary>
        /// Each pair prints as "(RR,VV) ", seven per line. Continuation lines start with indentStr,
        /// so items align under the first one.
        /// </summary>
        private void AddToLog_DataList(string indentStr, List<(int RegAddr, byte val)> listRegVal)
        {
            if (listRegVal.Count > 0)
            {
                int lineCount = 1;
                foreach ((int RegAddr, byte val) in listRegVal)
                {
                    // lineCount goes from 1 to 8 over seven items, so the eighth item starts a new
                    // line.
                    if (lineCount > 7)
                    {
                        AddToLog("");
                        AddToLog_appendLine(indentStr);
                        lineCount = 1;
                    }
                    else
                    {
                        lineCount += 1;
                    }
                    AddToLog_appendLine("(" + RegAddr.ToString("X2"));
                    AddToLog_appendLine(",");
                    AddToLog_appendLine(val.ToString("X2") + ")");
                    AddToLog_Space();
                }
            }
        }
    }
}
