/*
 * Event data carrying a batch of register changes, keyed by int.
 */
using System;
using System.Collections.Generic;

using CommManager;

public class BulkRegisterChangedEventArgs : System.EventArgs
    {
    public Dictionary<int, byte> registers;

    public BulkRegisterChangedEventArgs(Dictionary<int, byte> registers)
        {
        // Keeps the caller's dictionary itself, not a copy.
        this.registers = registers;
        }
    }
