/*
 * Argument holders that bundle I2C read/write-and-log delegates and, for the test-mode sequence,
 * an AI3COM instance and a message logger, so each can be handed over as a single object. Every
 * value is supplied through the constructor. Only CustomTestModeSequenceArgs derives from
 * EventArgs, so only it can be passed as event data.
 */
using System;
using AUDINT3Comms;

namespace EVKitGUILibrary
{
    public class CheckDeviceTestModeActiveArgs
    {
        public I2CReadByteAndLogMethod I2CReadAndLogMethod { get; }

        public CheckDeviceTestModeActiveArgs(I2CReadByteAndLogMethod I2CReadAndLogMethod)
        {
            this.I2CReadAndLogMethod = I2CReadAndLogMethod;
        }
    }

    public class OTPRemapSequenceArgs
    {
        public I2CWriteByteAndLogMethod I2CWriteAndLogMethod { get; }
        public I2CReadByteAndLogMethod I2CReadAndLogMethod { get; }

        public OTPRemapSequenceArgs(I2CWriteByteAndLogMethod I2CWriteAndLogMethod, I2CReadByteAndLogMethod I2CReadAndLogMethod)
        {
            this.I2CWriteAndLogMethod = I2CWriteAndLogMethod;
            this.I2CReadAndLogMethod = I2CReadAndLogMethod;
        }
    }

    public class CustomTestModeSequenceArgs : EventArgs
    {
        public AI3COM ai3 { get; }
        /// <summary>
        /// With a private setter, only code inside this class can replace the delegate after
        /// construction.
        /// </summary>
        public I2CWriteByteAndLogMethod I2CWriteAndLogMethod { get; private set; }
        public LogMessageMethod LogMessageMethod { get; private set; }

        public CustomTestModeSequenceArgs(AI3COM ai3, I2CWriteByteAndLogMethod I2CWriteAndLogMethod, LogMessageMethod logMessageMethod)
        {
            this.ai3 = ai3;
            this.I2CWriteAndLogMethod = I2CWriteAndLogMethod;
            this.LogMessageMethod = logMessageMethod;
        }
    }
}
