/*
 * Event data for progress updates: whether Value sets the current value, minimum or maximum.
 */
using System;

namespace AUDINT4Comms
{
    public class ProgressEventArgs: EventArgs
    {
        public enum ActionType { SetValue, SetMinimum, SetMaximum}

        public ActionType Action;

        public Int32 Value;
    }

}
