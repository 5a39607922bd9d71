namespace A3p0Comms
{
    /// <summary>
    /// status selects the Success or Failure prefix in the log, and value is appended after it.
    /// </summary>
    public delegate void LogEntryFinishMethod(bool status, string value = "");

    public enum SendAndReceiveResponse
    {
        Success,
        /// <summary>
        /// Also returned when the reply's command byte does not match the request, or when an
        /// exception is thrown.
        /// </summary>
        FailureReported,        //Pass corrupt reply back
        DriverOverload,
        WriteFailed,
        NoResponse
    }
}
