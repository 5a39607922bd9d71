/*
 * Defines the setting enums and delegates shared by the board classes, and the Site base that runs
 * one request-reply exchange with a board over USB HID. To send, a Site registers the command byte
 * and a queue in its UsbRxWaitingPool, writes the report through its HIDBoard, and then takes the
 * reply from that queue. Log is a public field that callers assign; Site never creates it.
 */
using A3p0Comms;

namespace A3p0Comms
{
    /// <summary>
    /// Same exchange as Site.USBSendAndReceive, but the board is passed explicitly and the timeout
    /// is required.
    /// </summary>
    public delegate SendAndReceiveResponse USBSendAndReceiveMethod(HIDBoard board, byte[] txBuffer, out byte[] rxBuffer, int millisecondTimeout);
    public delegate void ComponentLogEntryStartMethod(string commandName, string value = "");

    public enum SGENMode
    {
        DISABLED = 0x00,
        SINE = 0x01,
        SQUARE = 0x02,
        WHITE = 0x03,
        PINK = 0x04,
        CONST = 0x05,
    }

    public enum DAIMode
    {
        DAI_2CH_32BIT_LJ_MASTER = 0x00,
        DAI_2CH_32BIT_I2S_MASTER = 0x01,
        DAI_2CH_16BIT_LJ_MASTER = 0x02,
        DAI_2CH_16BIT_I2S_MASTER = 0x03,
        DAI_8CH_32BIT_TDM0_MASTER = 0x04,
        DAI_8CH_32BIT_TDM1_MASTER = 0x05,
        DAI_8CH_16BIT_TDM0_MASTER = 0x06,
        DAI_8CH_16BIT_TDM1_MASTER = 0x07,
        DAI_2CH_32BIT_LJ_SLAVE = 0x08,
        DAI_2CH_32BIT_I2S_SLAVE = 0x09,
        DAI_2CH_16BIT_LJ_SLAVE = 0x0A,
        DAI_2CH_16BIT_I2S_SLAVE = 0x0B,
        DAI_8CH_32BIT_TDM0_SLAVE = 0x0C,
        DAI_8CH_32BIT_TDM1_SLAVE = 0x0D,
        DAI_8CH_16BIT_TDM0_SLAVE = 0x0E,
        DAI_8CH_16BIT_TDM1_SLAVE = 0x0F,
    }

    /// <summary>
    /// CalibrationBoard switches on these names; the numbers here are not the values it writes to
    /// the board.
    /// </summary>
    public enum PowerSupplyType
    {
        PVDD = 0x00,
        VBAT = 0x01,
        AVDD = 0x02,
        DVDD = 0x03,
        DVDDIO = 0x04,
        HPVDD = 0x05,
        P5V = 0x06,
        P3V3 = 0x07
    }

    public enum DAIPlaybackSource
    {
        NONE = 0x00,
        USB = 0x01,
        SIGGEN = 0x02,
        LOOPBACK = 0x03,
        LB_FILTER = 0x04
    }

    public abstract class Site
    {
        protected HIDBoard board;

        protected UsbRxWaitingPool RxWaitPool;

        public Log Log;

        public VidPid DeviceID { get => board.DeviceID; }
        public string DevicePath { get => board.DevicePath; }

        public string DeviceName { get; set; }
        public string SerialNumber { get; internal set; }
        public ushort ID { get; set; }
        public short FWVersion { get; set; }

        public string FwVersionString { get => "Need to convert this from the FWVersion property"; }

        public Site(HIDBoard board)
        {
            this.board = board;

            // The wait pool is built with 10. USBSendAndReceive returns DriverOverload whenever
            // Add refuses a waiter.
            RxWaitPool = new UsbRxWaitingPool(10);
        }

        /// <summary>
        /// The waiter, keyed by command byte txBuffer[1] and holding rxQueue, is registered before
        /// the write. A negative timeout, the default, waits without limit; otherwise a timeout
        /// removes the waiter and returns NoResponse. A reply whose command byte differs returns
        /// FailureReported with the reply left in rxBuffer. Any exception returns FailureReported
        /// with rxBuffer null.
        /// </summary>
        public SendAndReceiveResponse USBSendAndReceive(byte[] txBuffer, out byte[] rxBuffer, int millisecondTimeout = -1)
        {
            try
            {
                BlockingQueue<byte[]> rxQueue = new BlockingQueue<byte[]>();
                // Enqueue driver
                UsbRxWaitData drv = new UsbRxWaitData(txBuffer[1], rxQueue);

                if (!RxWaitPool.Add(drv))
                {
                    rxBuffer = null;
                    return SendAndReceiveResponse.DriverOverload;
                }
                // Enqueue driver

                // Send command
                if (!board.UsbHidWrite(txBuffer))
                {
                    // A failed write removes the waiter again so that it does not stay in the
                    // pool.
                    RxWaitPool.RemoveElement(drv);
                    rxBuffer = null;
                    return SendAndReceiveResponse.WriteFailed;
                }
                // Send command

                // Wait for response
                if (millisecondTimeout < 0)
                {
                    rxBuffer = rxQueue.Dequeue();
                }
                else if (!rxQueue.TryDequeue(out rxBuffer, millisecondTimeout))
                {
                    RxWaitPool.RemoveElement(drv);
                    rxBuffer = null;
                    return SendAndReceiveResponse.NoResponse;
                }

                if (rxBuffer[1] != txBuffer[1])
                {
                    Log.LogEntryFinish(false);
                    return SendAndReceiveResponse.FailureReported;
                }
                // Wait for response
                return SendAndReceiveResponse.Success;
            }
            catch
            {
                rxBuffer = null;
                return SendAndReceiveResponse.FailureReported;
            }
        }
    }

}
