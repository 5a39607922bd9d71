/*
 * Declares the delegate types that carry register reads and writes, log messages, and bit field,
 * clock and test mode notifications between the GUI forms. Several set default values for their
 * trailing parameters, so callers invoking through the delegate may leave those arguments out.
 */
using System.Collections.Generic;

namespace EVKitGUILibrary
{

    #region DELEGATES

    // I2C Delegates
    public delegate bool I2CReadByteAndLogMethod(int regAddress, out byte regValue, byte devAddress = 255);
    /// <summary>
    /// When the caller omits devAddress, 255 is passed to the target method.
    /// </summary>
    public delegate bool I2CWriteByteAndLogMethod(int regAddress, byte regValue, byte devAddress = 255);

    // Logging Delegates    
    public delegate void LogMessageMethod(string message, Logger.LogAction logAction = Logger.LogAction.bufMsg);

    // Event Handlers and Associated Delegates
    public delegate void BitFieldChangedHandler(object sender, string name, int value, CommManager.RegisterSpace registerSpace = CommManager.RegisterSpace.DUT);
    /// <summary>
    /// Batch form of BitFieldChangedHandler; it carries name and value pairs in one call instead of
    /// one call per field.
    /// </summary>
    public delegate void BitFieldsChangedHandler(object sender, List<BitFieldNameValuePair> bitFields, CommManager.RegisterSpace registerSpace = CommManager.RegisterSpace.DUT);
    /// <summary>
    /// The handler fills values through the out parameter, and the bool result reports whether the
    /// read succeeded.
    /// </summary>
    public delegate bool RequestBitFieldsReadHandler(object sender, List<string> names, out List<BitFieldNameValuePair> values, CommManager.RegisterSpace registerSpace = CommManager.RegisterSpace.DUT);
    /// <summary>
    /// BlockDiagramForm raises this and returns the subscriber's result; with no subscriber it sets
    /// the value to 0 and returns false.
    /// </summary>
    public delegate bool RequestBitFieldReadHandler(object sender, string name, out int value, CommManager.RegisterSpace registerSpace = CommManager.RegisterSpace.DUT);
    public delegate void I2CGroupAddressEnableChangedHandler(object sender, bool enableStatus);
    public delegate void MCLKChangedEventHandler(object sender, double frequency);
    public delegate bool CheckDeviceTestModeActiveHandler(object sender, CheckDeviceTestModeActiveArgs e);
    public delegate void CustomTestModeSequenceHandler(object sender, CustomTestModeSequenceArgs e);
    /// <summary>
    /// Reads from and writes to an address with the OTP remap arguments; the read form returns the
    /// byte through the out parameter and reports success as a bool.
    /// </summary>
    public delegate bool OTPRemapReadSequenceHandler(object sender, int address, out byte value, OTPRemapSequenceArgs e);
    public delegate bool OTPRemapWriteSequenceHandler(object sender, int address, byte value, OTPRemapSequenceArgs e);

    #endregion
}
