/*
 * Carries one progress update: whether Value sets the current value, the minimum or the maximum.
 */
using System;

namespace A3p0Comms
{
    public class ProgressEventArgs : EventArgs
    {
        public ActionType Action;
        public int Value;

        public ProgressEventArgs()
        {

        }

        public enum ActionType
        {
            SetValue        = 0,
            SetMinimum      = 1,
            SetMaximum      = 2
        }
    }
}
