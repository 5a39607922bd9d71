/*
 * Drives a serial bootloader over USB HID to erase flash and reprogram it from hex text whose
 * lines start with ':'. A timer polls every 500 ms for a device with the bootloader VID/PID, opens
 * it when one appears, and raises cbConnect on connect and disconnect. After LoadHexString or
 * LoadHexFile, ProgramDevice erases the flash, then sends each line as a PROGRAM_FLASH frame. For
 * every command it waits on a semaphore that the receive handler releases, and ReadResponse
 * unescapes and CRC-checks each reply. BuildOutputFrame sends every frame as SOH, command, data
 * and a little-endian CRC, escaped with DLE and ended with EOT.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Timers;
using Microsoft.Win32.SafeHandles;

namespace AUDINT2Comms
{
    //--------------------------------------------------------------------------//
    //   Class:        FirmwareUpdate                                           //
    //                                                                          //
    //   Description:  Implements the serial bootloader protocol within C# to   //
    //      provide user with ability to update the firmware of AUDInt          //
    //      devices such as ACE X or the CODEC module.                          //
    //--------------------------------------------------------------------------//
    public class FirmwareUpdate
    {
        #region Constants
        // Serial protocol values
        private const byte SOH = 0x01;
        private const byte EOT = 0x04;
        private const byte DLE = 0x10;
        /// <summary>
        /// Command byte placed right after SOH in each frame; the values run from 1 to 5 in this
        /// order.
        /// </summary>
        private enum COMMANDS
        {
            READ_VERSION = 1,
            ERASE_FLASH,
            PROGRAM_FLASH,
            READ_CRC,
            JMP_TO_APP
        }

        /// <summary>
        /// Sixteen-entry table used by the nibble-at-a-time CRC in CalculateCrc.
        /// </summary>
        private static ushort[] crc_table =
        {
    0x0000, 0x1021, 0x2042, 0x3063, 0x4084, 0x50a5, 0x60c6, 0x70e7,
    0x8108, 0x9129, 0xa14a, 0xb16b, 0xc18c, 0xd1ad, 0xe1ce, 0xf1ef
};

        #endregion

        #region Events
        // Connected
        public delegate void cbConnectedHandler(bool connected);
        public event cbConnectedHandler cbConnect;

        // Serial firmware update progress
        public delegate void cbProgressHandler(int value, bool setMax);
        /// <summary>
        /// Raised by ProgramDevice in three stages. First it sends setMax true with the line count
        /// as the maximum. Then it sends setMax false for each line index. Finally it sends the
        /// line count once more when done.
        /// </summary>
        public event cbProgressHandler cbProgress;

        #endregion

        #region Declarations

        private CommClass _comms;
        List<VidPid> vidPidList;
        /// <summary>
        /// Polls for the device every 500 ms on a thread-pool thread, so connection changes and
        /// cbConnect happen off the caller's thread.
        /// </summary>
        System.Timers.Timer _timer;

        // Connected status
        private bool _connected;
        public bool Connected
        {
            get
            {
                return _connected;
            }
        }

        // Used to store input from device
        private byte[] inputBuffer = new byte[65];

        // Connected device
        private DeviceInfo _connectedDevice;

        // Used to hold expected string type, a list of hexlines ":hexdata"
        private string[] hexLines;

        // Used to safeguard response from serial device
        private Semaphore rxWait;
        #endregion

        #region Public Functions
        public FirmwareUpdate()
        {
            ClassInit();
        }

        public bool LoadHexString(string hexData)
        {
            try
            {
                // Splits on any of the three line-ending forms. A trailing line ending yields a
                // final empty line, which ProgramOneLine skips.
                hexLines = Regex.Split(hexData, "\r\n|\r|\n");
                // Only the first line is checked for ':'. An empty first line throws, and the
                // catch reports it as false.
                if(hexLines[0][0] != ':')
                {
                    hexLines = null;
                    return false;
                }
                else
                    return true;
            }
            catch
            {
                return false;
            }            
        }

        public bool LoadHexFile(string fileNameAndPath)
        {
            try
            {
                // Read or access errors from the file are caught below and reported as false.
                hexLines = System.IO.File.ReadAllLines(fileNameAndPath);
                if(hexLines[0][0] != ':')
                {
                    hexLines = null;
                    return false;
                }
                else
                    return true;
            }
            catch
            {
                return false;
            }            
        }

        /// <summary>
        /// Returns 0 on success, -1 when not connected, -2 when no valid hex is loaded, -3 when the
        /// erase fails or times out, and -4 when any line fails. It blocks the calling thread for
        /// the whole transfer.
        /// </summary>
        public int ProgramDevice()
        {
            // Make sure we are connected
            if (!_connected)
            {
                return -1;
            }
            // Make sure we have a hex file loaded
            if ( (hexLines == null) || ( hexLines[0][0] != ':' ) )
            {
                return -2;
            }
            // create the semaphore - used to cross thread for downloader to complete
            rxWait = new Semaphore(0, 1);

            int myLine = 0;
            cbProgress?.Invoke(hexLines.Length, true);

            // erase flash
            if (!EraseDevice())
            {
                return -3; // error erasing device
            }

            // program device
            while( myLine < hexLines.Length )
            {
                cbProgress?.Invoke(myLine, false);
                // Lines go out strictly one at a time: each waits for its reply before the next
                // frame is built.
                if (!ProgramOneLine(hexLines[myLine], myLine))
                {
                    return -4; // error programming latest line
                }
                myLine ++;
            }
            cbProgress?.Invoke(hexLines.Length, false);

            // Get rid of the semaphone
            rxWait.Dispose();
            // Set to null so that replies arriving outside programming no longer release it.
            rxWait = null;
            return 0;
        }

        public int JumpToApplication()
        {
            // Make sure we are connected
            if (!_connected)
            {
                return -1;
            }
            // Build frame
            byte[] dataBuffer = new byte[8];
            // Only the send is checked. No reply is awaited, so rxWait is not needed here.
            if (!BuildOutputFrame(COMMANDS.JMP_TO_APP, dataBuffer, 0))
            {
                return -2;
            }
            return 0;
        }
        #endregion

        #region Private Functions
        private void ClassInit()
        {
            _connected = false;
            // VID / PID for the AUDINT firmware updater port
            vidPidList = new List<VidPid>();
            vidPidList.Add(new VidPid(0x0b6a, 0x0250));

            _comms = new CommClass(vidPidList);
            _comms.UsbRxEvent += _comms_UsbRxEvent;

            _timer = new System.Timers.Timer(500);
            _timer.Elapsed += TimerElapsed;
            _timer.AutoReset = true;
            // Enabling the timer here starts polling as soon as the object is constructed.
            _timer.Enabled = true;
        }

        /*****************************************************************
        * MCU communication functions
        * **************************************************************/
        private void _comms_UsbRxEvent(object sender, UsbRxEventArgs e)
        {
            // Keeps the latest report for ReadResponse. Outside ProgramDevice rxWait is null, so
            // replies are stored but signal nobody.
            inputBuffer = e.data;
            rxWait?.Release();
        }

        private void TimerElapsed(Object source, ElapsedEventArgs e)
        {
            CheckConnection();
        }

        private void CheckConnection()
        {
            List<DeviceSearchResult> deviceResults = _comms.SearchForDevices();
            // Opens only the first matching device, and only on the change from disconnected. A
            // device still present while connected is left alone.
            if ((deviceResults.Count > 0) && (!_connected))
            {
                _connectedDevice = new DeviceInfo();
                _connectedDevice.DevicePath = deviceResults[0].DevicePath;
                _connectedDevice.DeviceIDs = deviceResults[0].DeviceIDs;
                _comms.GetFileHandles(ref _connectedDevice);
                _comms.StartReadThread(_connectedDevice.ReadHandle);
                _connected = true;
                cbConnect?.Invoke(true);
            }
            else if ((deviceResults.Count == 0) && (_connected))
            {
                // Clears the device and reports the disconnection once, on the change from
                // connected.
                _connectedDevice = null;
                _connected = false;
                cbConnect?.Invoke(false);
            }
        }

        /**************************************************************
        // Internal Functions
        **************************************************************/
        private Boolean EraseDevice()
        {
            if (!_connected)
            {
                return false;
            }
            byte[] dataBuffer = new byte[8];
            if (!BuildOutputFrame(COMMANDS.ERASE_FLASH, dataBuffer, 0))
            {
                return false;
            }
            // Flash erase will take current device about 1.1 seconds
            // Assume all future devices are at least as slow
            if (!rxWait.WaitOne(2000))
            {
                return false;
            }
            // A reply that arrives in time must still pass the frame and CRC check in
            // ReadResponse.
            if (ReadResponse(inputBuffer))
            {
                return true;
            }
            return false;
        }

        private Boolean ProgramOneLine(string hexLine, int lineNum)
        {
            // Check for blank line
            if (hexLine == String.Empty)
            {
                return true;
            }

            // One byte per hex pair after the leading ':'; an odd trailing character is ignored.
            // For example, ':10010000' has 8 digits and yields 4 bytes.
            byte[] dataBytes = new byte[((hexLine.Length - 1) / 2)];

            if (hexLine[0] != ':')
            {
                return false;
            }
            try
            {
                for (int i = 0; i < ((hexLine.Length - 1) / 2); i++)
                {
                    string binaryValue = hexLine.Substring(2 * i + 1, 2);
                    dataBytes[i] = Convert.ToByte(binaryValue, 16);
                }
            }
            catch
            {
                return false;
            }

            // The whole decoded line is sent as the command data without interpreting its fields.
            if (BuildOutputFrame(COMMANDS.PROGRAM_FLASH, dataBytes, dataBytes.Length))
            {
                // Flash programming will take current device about 50 ms
                // Assume all future devices are at least as slow
                if (!rxWait.WaitOne(500))
                {
                    return false;
                }
                if (!ReadResponse(inputBuffer))
                {
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Builds the frame in buff as SOH, command, dataLen data bytes, then the CRC low byte and
        /// high byte. It copies the frame into responseBuffer with a DLE before every SOH, DLE or
        /// EOT byte after the first, and appends EOT. It then shifts everything up one place so
        /// byte 0 is 0 before the HID write. It returns the write result and does not wait for a
        /// reply.
        /// </summary>
        private bool BuildOutputFrame(COMMANDS cmd, byte[] data, int dataLen)
        {
            byte[] responseBuffer = new byte[65];
            byte[] buff = new byte[65];
            byte crclsb, crcmsb;
            int BuffPos = 0;

            buff[0] = SOH;
            buff[1] = (byte)cmd;
            for (int i = 0; i < dataLen; i++)
            {
                buff[i + 2] = data[i];
            }
            // The CRC covers the command and data only, because CalculateCrc starts at index 1 and
            // skips SOH.
            ushort crc = CalculateCrc(buff, (uint)(2 + dataLen));
            // Add in the CRC
            crclsb = (byte)(crc & 0xff);
            crcmsb = (byte)((crc >> 8) & 0xff);

            buff[2 + dataLen] = crclsb;
            buff[3 + dataLen] = crcmsb;

            responseBuffer[0] = buff[0];
            BuffPos = 1;

            // Escaping starts at index 1, so only the opening SOH goes out unescaped. For example,
            // a data or CRC byte of 0x04 is sent as 0x10 0x04, which stops the receiver treating
            // it as EOT.
            for (int i = 1; i < (4 + dataLen); i++)
            {
                if ((buff[i] == SOH) || (buff[i] == DLE) || (buff[i] == EOT))
                {
                    responseBuffer[BuffPos++] = DLE;
                }
                responseBuffer[BuffPos++] = buff[i];
            }
            // Apply EOT
            responseBuffer[BuffPos++] = EOT;
            // Byte 0 of the written report is set to 0, and the escaped frame follows from byte 1.
            buff[0] = 0;
            for (int i = 0; i < BuffPos; i++)
            {
                buff[i + 1] = responseBuffer[i];
            }
            if (_comms.USBHIDWrite(_connectedDevice.WriteHandle, buff))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Unescapes the reply from byte 1 and returns true only if the CRC at the end of the frame
        /// matches. An unescaped SOH restarts the frame at recBuff[0], and a DLE makes the next
        /// byte literal. The loop returns only on an unescaped EOT that follows at least two stored
        /// bytes.
        /// </summary>
        private Boolean ReadResponse(byte[] data)
        {
            int myPos = 1;
            int respPos = 0;
            Boolean dle = false;
            byte[] recBuff = new byte[64];
            ushort rxCRC = 0;

            while (true)
            {
                switch (data[myPos])
                {
                    case SOH:
                        if (dle)
                        {
                            recBuff[respPos++] = data[myPos];
                            dle = false;
                        }
                        else
                        {
                            // Restarting here discards any bytes seen before the frame start, so
                            // they never reach the CRC.
                            respPos = 0;
                            recBuff[respPos++] = data[myPos];
                        }
                        break;
                    case EOT:
                        if (dle)
                        {
                            recBuff[respPos++] = data[myPos];
                            dle = false;
                        }
                        else
                        {
                            // Check for empty buffer first
                            if (respPos > 1)
                            {
                                // The last two stored bytes are the CRC, low byte first. The check
                                // covers bytes 1 to respPos-3, skipping the SOH at index 0 just as
                                // the sender does.
                                rxCRC = (ushort)(recBuff[respPos - 2] & 0xff);
                                rxCRC |= (ushort)((recBuff[respPos - 1] << 8) & 0xff00);
                                if (CalculateCrc(recBuff, (uint)(respPos - 2)) == rxCRC)
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                // An EOT that arrives before two bytes are stored is ignored, and
                                // scanning goes on.
                                break;
                            }
                        }
                        break;
                    case DLE:
                        if (dle)
                        {
                            recBuff[respPos++] = data[myPos];
                            dle = false;
                        }
                        else
                        {
                            dle = true;
                        }
                        break;
                    default:
                        recBuff[respPos++] = data[myPos];
                        dle = false;
                        break;
                }
                myPos++;
            }
        }

        /// <summary>
        /// Table-driven 16-bit CRC that starts from 0 and feeds in each byte's high nibble, then
        /// its low nibble. It covers data[1] to data[len-1], so index 0 is always left out.
        /// </summary>
        private ushort CalculateCrc(byte[] data, uint len)
        {
            uint tmp;
            ushort crc = 0;
            for (int i = 1; i < len; ++i)
            {
                tmp = ((uint)(crc >> 12) ^ ((uint)data[i] >> 4));
                // Each step shifts the CRC left four bits and XORs in the table entry chosen by
                // the top four CRC bits combined with the next input nibble.
                crc = (ushort)((crc_table[tmp & 0x0f]) ^ (crc << 4));
                tmp = ((uint)(crc >> 12) ^ ((uint)data[i]));
                crc = (ushort)(((crc_table[tmp & 0x0f])) ^ (crc << 4));
            }
            return (ushort)(crc & 0xffff);
        }
        #endregion


    }
}
