using System;
using CommManager;

// These classes store information about the events thrown when a single or group of registers are changed via the GUI
// If there is a group of changes that were made all at once, the BulkRegisterChangedEventArgs is used; otherwise RegisterChangedEventArgs
// is used

public class RegisterChangedEventArgs : System.EventArgs
    {
    /// <summary>
    /// Address and value only identify a register together with registerSpace, since the event
    /// carries the space alongside them.
    /// </summary>
    public int address;
    /// <summary>
    /// Held as a byte, so each reported register is 8 bits wide.
    /// </summary>
    public byte value;
    public RegisterSpace registerSpace; 

    public RegisterChangedEventArgs(int address, byte value, RegisterSpace registerSpace)
        {
        this.address = address;
        this.value = value;
        this.registerSpace = registerSpace;
        }
    }
