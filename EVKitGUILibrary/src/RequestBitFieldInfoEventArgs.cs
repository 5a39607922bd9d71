/*
 * Event data for one bit field: one constructor sets the address and bit position, and the other
 * sets the name and description.
 */
using System;

public class RequestBitFieldInfoEventArgs : System.EventArgs
    {
    public int address;
    public int bitPosition;
    public string name;
    public string description;

    /// <summary>
    /// Leaves name and description null.
    /// </summary>
    public RequestBitFieldInfoEventArgs(int address, int bitPosition)
        {
        this.address = address;
        this.bitPosition = bitPosition;
        }

    public RequestBitFieldInfoEventArgs(string name, string description)
        {
        this.name = name;
        this.description = description;
        }
    }
