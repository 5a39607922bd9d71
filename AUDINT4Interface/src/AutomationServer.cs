/*
 * Runs a loopback TCP command server on a background thread that drives an AI4COM board and
 * SigGenData. The thread accepts one client at a time and treats each socket read as one command.
 * ParseTcpMessage dispatches on the first byte and returns a binary reply. When it returns null,
 * the bytes are treated as ASCII text: they are passed to MessageCallback and echoed back in upper
 * case. Dispose sets the exit flag and closes the listening socket, which unblocks the accept call
 * so the thread can leave its loop.
 */
using System;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Text;

using AUDINT4Comms;
using AUDINT3Interface;

namespace AUDINT4Interface
{
    public class AutomationServer
    {
        private  Thread tcpServerThread;
        private AI4COM board;
        private SigGenData sgData;
        /// <summary>
        /// Assigned by the server thread once it creates the listener; Dispose closes its socket to
        /// stop a blocking accept.
        /// </summary>
        private TcpListener _server;
        /// <summary>
        /// Checked only after a client session ends, so it cannot interrupt a session or an accept
        /// that is already waiting.
        /// </summary>
        private bool exit = false;

        public delegate void StringCallback(string str);
        /// <summary>
        /// Raised on the server thread, not the caller's thread, for each message ParseTcpMessage
        /// does not recognise.
        /// </summary>
        public event StringCallback MessageCallback;

        public AutomationServer(AI4COM _brd, SigGenData _sgd)
        {
            board = _brd;
            sgData = _sgd;

            // Started from the constructor, so the server begins listening as soon as the object
            // exists.
            tcpServerThread = new Thread(() => TCPIPServerThread());
            // A background thread does not keep the process alive on exit.
            tcpServerThread.IsBackground = true;
            tcpServerThread.Name = "AUDINT4 TCP Server";
            tcpServerThread.Start();
        }

        public void Dispose()
        {
            exit = true;
            // Closing the socket makes the blocked AcceptTcpClient throw; the outer catch then
            // ends the loop and the finally block stops the listener.
            _server.Server.Close();
        }

        private void TCPIPServerThread()
        {
            // Listens on loopback only, on a fixed port, so only local processes can connect.
            IPAddress localAddr = IPAddress.Parse("127.0.0.1");
            int port = 6385;

            // Each Read is handled as one complete command. A client must therefore send one
            // command and wait for its reply before sending the next. A command longer than 256
            // bytes arrives split across reads.
            Byte[] bytes = new Byte[256];
            String data = null;

            TcpListener server = new TcpListener(localAddr, port);
            _server = server;
            TcpClient client = default(TcpClient);

            try
            { 
                server.Start();

                do
                {
                    // Blocks until a client connects; further clients wait in the listen backlog
                    // until this session closes.
                    client = server.AcceptTcpClient();
                    NetworkStream stream = client.GetStream();
                    data = null;

                    // A read that gets no data within 100 ms throws IOException, which
                    // ReadOrTimeout turns into the end of the session.
                    stream.ReadTimeout = 100;

                    int i;
                    
                    // A client that drops or sends a command that fails to parse ends only its own
                    // session; the server goes back to accepting.
                    try
                    {
                        while ((i = ReadOrTimeout(stream, bytes)) != 0)
                        {
                            // Binary commands are tried first; a null result means the first byte
                            // was not a known command, or the command chose to fall back to text.
                            Byte[] binMsg = ParseTcpMessage(bytes, i);
                            if(binMsg != null)
                                stream.Write(binMsg, 0, binMsg.Length);
                            else
                            {
                                data = System.Text.Encoding.ASCII.GetString(bytes, 0, i);

                                MessageCallback?.Invoke(data);

                                // The text fallback echoes the message back upper-cased, e.g.
                                // "ping" is answered with "PING".
                                data = data.ToUpper();

                                byte[] msg = System.Text.Encoding.ASCII.GetBytes(data);

                                stream.Write(msg, 0, msg.Length);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }

                    client.Close();
                }
                while (!exit);

                server.Stop();
            }
            catch(Exception e)
            {
            }
            finally
            {
                server.Stop();
            }
        }

        /// <summary>
        /// A client quiet for longer than the read timeout counts as closed (0), so the server drops
        /// it and goes back to accepting rather than stopping.
        /// </summary>
        private static int ReadOrTimeout(NetworkStream stream, Byte[] bytes)
        {
            try
            {
                // Read returns 0 when the peer closes normally, which also ends the session loop.
                return stream.Read(bytes, 0, bytes.Length);
            }
            catch (System.IO.IOException)
            {
                return 0;
            }
        }

        /// <summary>
        /// Decodes one command from the first length bytes of msg, where msg[0] selects the
        /// command. Every reply starts with that command byte. Commands report failure through a
        /// return-code byte of 0 and success through 1 rather than by throwing. Returns null for an
        /// unknown command byte or an empty message, which sends the caller down the text path.
        /// </summary>
        private Byte[] ParseTcpMessage(Byte[] msg, int length)
        {
            byte number = 0;
            // Filled by the device-search calls with the addresses found, while number receives
            // how many there are.
            byte[] txdata = new byte[60];

            if(length >= 1)
            {
                switch (msg[0])
                {
                    // Request layout: [cmd, device address, write length, read length, write
                    // bytes...]. For example, 01 50 02 03 AA BB writes AA BB and reads 3 bytes. On
                    // success the reply is 01 50 01 03 followed by the 3 read bytes.
                    case 0x01: // DUT - I2C - Write & Read
                        // A message too short to hold the declared write bytes gets a 4-byte
                        // failure echo, and no I2C access is made.
                        if (length < 4 + msg[2])
                        {
                            byte[] echo = new byte[4];
                            Array.Copy(msg, 0, echo, 0, 4); // Copy echoed bytes
                            // The return code overwrites the write-length byte of the echoed
                            // header.
                            echo[2] = 0; // Return code
                            return (echo); // Return TCP message
                        }

                        byte[] DUTwrite = new byte[msg[2]];
                        byte[] DUTread = new byte[msg[3]];

                        Array.Copy(msg, 4, DUTwrite, 0, DUTwrite.Length);

                        if(board.DutI2CWriteAndRead(msg[1], ref DUTwrite, ref DUTread, msg[2], msg[3]) == true)
                        {
                            byte[] echo = new byte[msg[3] + 4];
                            Array.Copy(msg, 0, echo, 0, 4); // Copy echoed bytes
                            echo[2] = 1; // Return code

                            Array.Copy(DUTread, 0, echo, 4, msg[3]); // Copy read data

                            return (echo); // Return TCP message
                        }
                        else
                        {
                            byte[] echo = new byte[4];
                            Array.Copy(msg, 0, echo, 0, 4); // Copy echoed bytes
                            echo[2] = 0; // Return code
                            return (echo); // Return TCP message
                        }
                    case 0x02: // DUT - I2C - Device Search
                        if(board.DutI2CDeviceSearch(ref number, ref txdata) == true)
                        {
                            // Success reply: [cmd, 1, count, addresses...], so its length is count
                            // + 3. A failed search returns just [cmd, 0].
                            byte[] echo = new byte[number + 3];
                            echo[0] = msg[0];
                            echo[1] = 1; // Return code
                            echo[2] = number;
                            Array.Copy(txdata, 0, echo, 3, number);

                            return (echo); // Return TCP message
                        }
                        else
                        {
                            byte[] echo = new byte[2];
                            echo[0] = msg[0];
                            echo[1] = 0; // Return code
                            return (echo); // Return TCP message
                        }

                    // Same layout and replies as command 0x01, sent to the local I2C bus instead.
                    case 0x03: // LOCAL - I2C - Write & Read
                        if (length < 4 + msg[2])
                        {
                            byte[] echo = new byte[4];
                            Array.Copy(msg, 0, echo, 0, 4); // Copy echoed bytes
                            echo[2] = 0; // Return code
                            return (echo); // Return TCP message
                        }

                        byte[] LOCwrite = new byte[msg[2]];
                        byte[] LOCread = new byte[msg[3]];

                        Array.Copy(msg, 4, LOCwrite, 0, LOCwrite.Length);

                        if (board.LocI2CWriteAndRead(msg[1], ref LOCwrite, ref LOCread, msg[2], msg[3]) == true)
                        {
                            byte[] echo = new byte[msg[3] + 4];
                            Array.Copy(msg, 0, echo, 0, 4); // Copy echoed bytes
                            echo[2] = 1; // Return code

                            Array.Copy(LOCread, 0, echo, 4, msg[3]); // Copy read data

                            return (echo); // Return TCP message
                        }
                        else
                        {
                            byte[] echo = new byte[4];
                            Array.Copy(msg, 0, echo, 0, 4); // Copy echoed bytes
                            echo[2] = 0; // Return code
                            return (echo); // Return TCP message
                        }
                    case 0x04: // LOCAL - I2C - Device Search
                        if (board.LocI2CDeviceSearch(ref number, ref txdata) == true)
                        {
                            byte[] echo = new byte[number + 3];
                            echo[0] = msg[0];
                            echo[1] = 1; // Return code
                            echo[2] = number;
                            Array.Copy(txdata, 0, echo, 3, number);

                            return (echo); // Return TCP message
                        }
                        else
                        {
                            byte[] echo = new byte[2];
                            echo[0] = msg[0];
                            echo[1] = 0; // Return code
                            return (echo); // Return TCP message
                        }

                    // Same layout and replies as command 0x01, sent to the FPGA I2C bus.
                    case 0x05: // FPGA - I2C - Write & Read
                        if (length < 4 + msg[2])
                        {
                            byte[] echo = new byte[4];
                            Array.Copy(msg, 0, echo, 0, 4); // Copy echoed bytes
                            echo[2] = 0; // Return code
                            return (echo); // Return TCP message
                        }

                        byte[] FPGAwrite = new byte[msg[2]];
                        byte[] FPGAread = new byte[msg[3]];

                        Array.Copy(msg, 4, FPGAwrite, 0, FPGAwrite.Length);

                        if (board.FPGAI2CWriteAndRead(msg[1], ref FPGAwrite, ref FPGAread, msg[2], msg[3]) == true)
                        {
                            byte[] echo = new byte[msg[3] + 4];
                            Array.Copy(msg, 0, echo, 0, 4); // Copy echoed bytes
                            echo[2] = 1; // Return code

                            Array.Copy(FPGAread, 0, echo, 4, msg[3]); // Copy read data

                            return (echo); // Return TCP message
                        }
                        else
                        {
                            byte[] echo = new byte[4];
                            Array.Copy(msg, 0, echo, 0, 4); // Copy echoed bytes
                            echo[2] = 0; // Return code
                            return (echo); // Return TCP message
                        }
                    case 0x06: // FPGA - I2C - Device Search
                        if (board.FPGAI2CDeviceSearch(ref number, ref txdata) == true)
                        {
                            byte[] echo = new byte[number + 3];
                            echo[0] = msg[0];
                            echo[1] = 1; // Return code
                            echo[2] = number;
                            Array.Copy(txdata, 0, echo, 3, number);

                            return (echo); // Return TCP message
                        }
                        else
                        {
                            byte[] echo = new byte[2];
                            echo[0] = msg[0];
                            echo[1] = 0; // Return code
                            return (echo); // Return TCP message
                        }

                    // Request layout: [cmd, address low/high, write length, read length, write
                    // bytes...]. The return code goes in byte 3 of the echoed 5-byte header.
                    case 0x07: // FPGA - Write / Read Register Block
                        if (length < 5 + msg[3])
                        {
                            byte[] echo = new byte[5];
                            Array.Copy(msg, 0, echo, 0, 5); // Copy echoed bytes
                            echo[3] = 0; // Return code

                            return (echo); // Return TCP message
                        }

                        byte[] FPGARwrite = new byte[msg[3]]; // Write data array
                        byte[] FPGARread = new byte[msg[4]]; // Read data array
                        // BitConverter uses the machine's byte order, and the address bytes are
                        // read in that order.
                        UInt16 address = BitConverter.ToUInt16(msg, 1); // Extract start address

                        Array.Copy(msg, 5, FPGARwrite, 0, FPGARwrite.Length); // Copy received write data to byte array

                        // The write runs first, and a failed write skips the read. A zero length
                        // skips that step entirely, so one command can write, read, or do both at
                        // the same start address.
                        if((msg[3] != 0) && (board.FPGAWriteRegisterBlock(address, FPGARwrite) == false))
                        {
                            byte[] echo = new byte[5];
                            Array.Copy(msg, 0, echo, 0, 5); // Copy echoed bytes
                            echo[3] = 0; // Return code

                            return (echo); // Return TCP message

                        }
                        else if((msg[4] != 0) && (board.FPGAReadRegisterBlock(address, FPGARread, msg[4]) == false))
                        {
                            byte[] echo = new byte[5];
                            Array.Copy(msg, 0, echo, 0, 5); // Copy echoed bytes
                            echo[3] = 0; // Return code

                            return (echo); // Return TCP message
                        }
                        else
                        {
                            // Success reply is the 5-byte header followed by the read bytes; with
                            // a read length of 0 it is the header alone.
                            byte[] echo = new byte[5 + msg[4]];
                            Array.Copy(msg, 0, echo, 0, 5); // Copy echoed bytes
                            Array.Copy(FPGARread, 0, echo, 5, FPGARread.Length); // Copy read bytes to echo
                            echo[3] = 1; // Return code

                            return (echo); // Return TCP message
                        }

                    case 0x0A:
                        // msg[1] selects which NVM sequence to run; the reply is [cmd, 1] on
                        // success, otherwise [cmd, 0].
                        byte[] NVM = new byte[2];
                        NVM[0] = msg[0]; // Echo command type

                        if (board.NVMExecuteSequence(msg[1]) == true)
                        {
                            NVM[1] = 1;
                        }
                        else
                        {
                            NVM[1] = 0;
                        }


                        return (NVM);

                    case 0x10:
                        // With no active board there are no supplies to read or set, so only a
                        // 2-byte failure reply is sent.
                        if(board.ActiveBoard == null)
                        {
                            byte[] responseError = new byte[2];
                            responseError[0] = msg[0];
                            responseError[1] = 0x00;
                            return responseError;
                        }
                            

                        // Set/Read Board Supplies
                        BoardSupplies supplies = new BoardSupplies();
                        supplies = board.ActiveBoard.SupplyVoltages;

                        byte[] echoSupply = new byte[10];
                        echoSupply[0] = msg[0];
                        echoSupply[1] = 1; // Return code
                        // msg[8] is a mask of which fields to apply. Bits 0 to 5 select the
                        // voltages in msg[1..6], bits 0 to 3 also apply the matching enable bits
                        // from msg[7], and bits 6 and 7 apply the 3V3 and 5V enables. A zero mask
                        // makes this a pure read and also ignores msg[9].
                        if (msg[8] != 0)
                        {
                            if ((msg[8] & (1 << 0)) != 0)
                            {
                                // Voltages travel in steps of 1/50 V, so a byte of 90 sets 1.8 V.
                                supplies.AVDD = ((double)msg[1] / 50);
                                supplies.EN_AVDD = (msg[7] & (1 << 0)) != 0;
                            }

                            if ((msg[8] & (1 << 1)) != 0)
                            {
                                supplies.DVDD = ((double)msg[2] / 50);
                                supplies.EN_DVDD = (msg[7] & (1 << 1)) != 0;
                            }

                            if ((msg[8] & (1 << 2)) != 0)
                            {
                                supplies.DVDDIO = ((double)msg[3] / 50);
                                supplies.EN_DVDDIO = (msg[7] & (1 << 2)) != 0;
                            }
                                
                            if ((msg[8] & (1 << 3)) != 0)
                            {
                                supplies.HPVDD = ((double)msg[4] / 50);
                                supplies.EN_HPVDD = (msg[7] & (1 << 3)) != 0;
                            }

                            if ((msg[8] & (1 << 4)) != 0)
                                supplies.I2CVDD = ((double)msg[5] / 50);

                            if ((msg[8] & (1 << 5)) != 0)
                                supplies.IOVDD = ((double)msg[6] / 50);

                            if ((msg[8] & (1 << 6)) != 0)
                                supplies.EN_3V3 = (msg[7] & (1 << 6)) != 0;

                            if ((msg[8] & (1 << 7)) != 0)
                                supplies.EN_5V = (msg[7] & (1 << 7)) != 0;

                            // Bit 7 of msg[9] marks SupplyAuto as present, and bit 0 gives its
                            // value; this is only looked at when msg[8] is non-zero.
                            if ((msg[9] & (1 << 7)) != 0)
                                supplies.SupplyAuto = (msg[9] & (1 << 0)) != 0;

                            
                            if(board.SetBoardSupplies(supplies) != true)
                            {
                                echoSupply[1] = 0; // Return code
                            }
                        }

                        // Even if we have just set then we need to re-read in case one of the supplies has incremeneted itself e.g. DVDD and DVDDIO
                        supplies = board.ActiveBoard.SupplyVoltages;
                        
                        // Re-encoded at 50 steps per volt. The cast truncates rather than rounds,
                        // so a reading just below a step reports the step beneath it.
                        echoSupply[2] = (byte)(supplies.AVDD * 50);
                        echoSupply[3] = (byte)(supplies.DVDD * 50);
                        echoSupply[4] = (byte)(supplies.DVDDIO * 50);
                        echoSupply[5] = (byte)(supplies.HPVDD * 50);
                        echoSupply[6] = (byte)(supplies.I2CVDD * 50);
                        echoSupply[7] = (byte)(supplies.IOVDD * 50);

                        echoSupply[8] = supplies.enables; // Board Supply Enables

                        echoSupply[9] = (byte)(supplies.SupplyAuto == true ? 1 : 0);
                        return (echoSupply); // Return TCP message

                    case 0x14: // GPIO Access
                        // The 8 bytes after the command byte are passed to GPIOAccess unchanged,
                        // and the command byte is written over byte 0 of its result.
                        byte[] GPIOdata = new byte[8];
                        Array.Copy(msg, 1, GPIOdata, 0, 8);

                        Byte[] retVal = board.GPIOAccess(GPIOdata);

                        if(retVal == null)
                        {
                            // Returning null here sends the original bytes down the caller's text
                            // echo path instead of sending a binary reply.
                            return null;
                        }
                        else
                        {
                            retVal[0] = msg[0]; // Copy command back
                            return retVal; // Return TCP message
                        }

                    case 0x1A:
                        if (board.ActiveBoard == null)
                        {
                            byte[] responseError = new byte[2];
                            responseError[0] = msg[0];
                            responseError[1] = 0x00;
                            return responseError;
                        }

                        // Reply layout: [cmd, return code, enable, source, unused 0, MCLK as a
                        // 4-byte float, mode]. The request uses the same byte positions for the
                        // values it sets.
                        byte[] DAIinfo = new byte[10];
                        DAIinfo[0] = msg[0];
                        DAIinfo[1] = 1; // Return code

                        // Each setting is applied only when its flag is present. A failed step
                        // clears the return code, but the later steps still run.
                        if((msg[2] & (1 << 7)) != 0)
                        {
                            if (board.EnableDAIOutputs((msg[2] & (1 << 0)) != 0) != true)
                                DAIinfo[1] = 0; // Return code
                        }
                            

                        if ((msg[3] & (1 << 7)) != 0)
                        {
                            if (board.SetPlaybackSource((AI4COM.DAI_PB_SOURCE)(msg[3] & 0x07)) != true)
                                DAIinfo[1] = 0; // Return code
                        }
                            

                        // A non-zero msg[4] means msg[5..8] carry a new MCLK frequency as a
                        // single-precision float.
                        if (msg[4] != 0)
                        {
                            double frequency = (double)BitConverter.ToSingle(msg, 5);
                            if (board.SetMclkFrequency(frequency) != true)
                                DAIinfo[1] = 0; // Return code
                        }

                        if ((msg[9] & (1 << 7)) != 0)
                        {
                            // Only the low 4 bits of msg[9] are the mode; bit 7 was only the apply
                            // flag.
                            msg[9] = (byte)(msg[9] & (byte)0x0F);
                            if (board.SetDAIMode((AI4COM.DAI_MODE)(int)msg[9]) != true)
                                DAIinfo[1] = 0; // Return code
                        }

                        AI4COM.DAI_MODE mode = 0;
                        byte enable = 0;
                        AI4COM.DAI_PB_SOURCE source = AI4COM.DAI_PB_SOURCE.NONE;
                        double mclk = (double)0;

                        // The reply reports the values read back after all the changes, not the
                        // requested ones.
                        board.GetDAIInfo(ref mode, ref enable, ref source);
                        board.GetMclkFrequency(ref mclk);

                        DAIinfo[2] = enable;
                        DAIinfo[3] = (byte)(int)source;
                        Array.Copy(BitConverter.GetBytes((Single)mclk), 0, DAIinfo, 5, 4);
                        DAIinfo[9] = (byte)(int)mode;

                        return DAIinfo; // Return TCP message

                    case 0x1B:
                        if (board.ActiveBoard == null)
                        {
                            byte[] responseError = new byte[2];
                            responseError[0] = msg[0];
                            responseError[1] = 0x00;
                            return responseError;
                        }

                        // Request and reply share one layout: [cmd, flags, channel, mode,
                        // frequency as a double in bytes 4..11, amplitude as a double in bytes
                        // 12..19]. Flag bit 0 applies the frequency in Hz and flag bit 1 applies
                        // the amplitude in FFS.
                        byte[] SGinfo = new byte[20];
                        SGinfo[0] = msg[0]; // Echo command type
                        SGinfo[1] = 1; // Return code

                        int chIndex = msg[2];

                        if((msg[3] & (1 << 7)) != 0)
                        {
                            // Bit 7 of msg[3] marks the mode as present and its low 3 bits hold
                            // the value. A value above 5 clears the return code, but it is still
                            // passed to SetGenMode.
                            msg[3] = (byte)(msg[3] & 0x07);
                            if(msg[3] > (byte)5)
                            {
                                SGinfo[1] = 0;
                            }

                            if(sgData.SetGenMode(chIndex, msg[3]) != true)
                            {
                                SGinfo[1] = 0;
                            }
                        }

                        if((msg[1] & (1 << 0)) != 0) // Set Frequency
                        {
                            double frequency = BitConverter.ToDouble(msg, 4);

                            if(sgData.SetFrequency(chIndex, frequency, "Hz") != true)
                                SGinfo[1] = 0;
                        }

                        if ((msg[1] & (1 << 1)) != 0) // Set Amplitude
                        {
                            double amplitude = BitConverter.ToDouble(msg, 12);

                            if (sgData.SetAmplitude(chIndex, amplitude, "FFS") != true)
                                SGinfo[1] = 0;
                        }
                        // Read back after any changes, so the reply shows the generator's current
                        // settings for this channel.
                        byte[] frq = BitConverter.GetBytes(sgData.GetFrequency(chIndex, "Hz"));
                        byte[] amp = BitConverter.GetBytes(sgData.GetAmplitude(chIndex, "FFS"));

                        SGinfo[2] = (byte)(chIndex & 0xFF);
                        SGinfo[3] = (byte)sgData.modeArray[chIndex];
                        Array.Copy(frq, 0, SGinfo, 4, 8);
                        Array.Copy(amp, 0, SGinfo, 12, 8);

                        return SGinfo; // Return TCP message

                    case 0x30: // Write Audio Clock
                        // Request: [cmd, new MCLK as a 4-byte float]. The reply is [cmd, 1] on
                        // success; a new array starts zeroed, so a failure leaves [cmd, 0].
                        double newFrequency = (double)BitConverter.ToSingle(msg, 1);
                        byte[] response = new byte[2];
                        response[0] = msg[0];

                        if (board.SetMclkFrequency(newFrequency) == true)
                        {
                            response[1] = 1; // Success
                        }

                        return response; // Return TCP message

                    case 0x31: // Read Audio Clock

                        double mclkFreq = 0;
                        // Reply: [cmd, ok, MCLK as a 4-byte float]. A failed read leaves all bytes
                        // after the command at 0.
                        byte[] response2 = new byte[6];
                        response2[0] = msg[0];

                        if (board.GetMclkFrequency(ref mclkFreq) == true)
                        {
                            response2[1] = 1; // Success
                            Array.Copy(BitConverter.GetBytes((Single)mclkFreq), 0, response2, 2, 4);
                        }

                        return response2; // Return TCP message

                    default:
                        // Unknown command bytes return null, so the caller treats the data as
                        // text.
                        return null;
                }
            }

            return null;
        }
    }
}
