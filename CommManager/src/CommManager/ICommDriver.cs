/*
 * Defines the contract each hardware driver offers: discovery of connected interfaces with change
 * notification, selection of one by serial number and protocol, and firmware reporting.
 */
using System;
using System.Collections.Generic;

namespace CommManager
{
    public enum CommInterfaceType
    {
        Virtual,
        AUDINT2,
        AUDINT3,
        AUDINT4,
        A3p0
    }

    public interface ICommDriver
    {
        event EventHandler BoardsChanged;

        IEnumerable<CommInterfaceInfo> ConnectedInterfaces { get; }
        IRegisterComms ActiveInterface { get; }

        Protocol ActiveProtocol { get; }
        short ActiveFirmware { get; }

        bool SelectActiveInterface(string serialNumber, Protocol protocol);

        string GetFirmwareBanner();

    }
}
