using System;

namespace AUDINT2Comms
{
    /// <summary>
    /// Progress of an AI2COM file transfer (FileWrite/FileRead): the same object is raised with
    /// SetMinimum, SetMaximum, then SetValue per chunk and Complete (Value -1 on failure).
    /// </summary>
    public class TransferStatusEventArgs : EventArgs
    {
        public enum OpMode { FileWrite, FileRead }
        public enum EventType { SetMinimum, SetMaximum, SetValue, Complete }

        public OpMode Operation { get; set; }
        public EventType Event { get; set; }
        public int Value { get; set; }
    }
}
