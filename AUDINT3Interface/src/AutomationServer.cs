using System;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.Text;
using System.Runtime;

namespace AUDINT3Interface
{
    public class AutomationServer
    {

        /// <summary>
        /// Subscribers run on the server threads, not on the thread that created the server. They
        /// receive either the text of an unrecognized message or, from the UDP thread, a socket
        /// error message.
        /// </summary>
        public delegate void StringCallback(String str);
        public event StringCallback MessageCallback;

        AUDINT3Comms.AI3COM board;      //The active board instance
        SigGenData sgData;              //The signal generator data

        /// <summary>
        /// Assigned by the TCP thread when it starts; Dispose closes its socket to break a blocked
        /// AcceptTcpClient.
        /// </summary>
        TcpListener _server;

        Thread udpServerThread;
        Thread tcpServerThread;

        /// <summary>
        /// Set only by Dispose. Each thread checks it only after a blocking call returns, so it
        /// takes effect on the next received datagram or when the current TCP client goes away.
        /// </summary>
        bool exit;

        /// <summary>
        /// Both threads start at once and are background threads, so they do not keep the process
        /// alive if Dispose is never called.
        /// </summary>
        public AutomationServer(AUDINT3Comms.AI3COM _brd, SigGenData _sgd)
        {
            board = _brd;
            sgData = _sgd;

            //Create TCP/IP Server Thread
            tcpServerThread = new Thread(() => TCPIPServerThread());
            tcpServerThread.IsBackground = true;
            tcpServerThread.Start();

            //Create UDP/IP Server Thread
            udpServerThread = new Thread(() => UDPIPServerThread());
            udpServerThread.IsBackground = true;
            udpServerThread.Start();
        }

        /// <summary>
        /// Order matters: exit is set first so that the woken threads see it. Closing the listener
        /// socket makes AcceptTcpClient throw, which ends the TCP thread. The empty datagram sent
        /// to port 6382 returns the UDP thread's Receive, so that thread can check exit and close
        /// its client.
        /// </summary>
        public void Dispose()
        {
            exit = true;
            _server.Server.Close();

            SendUdpDatagram(new byte[0], 6382);

        }

        void UDPIPServerThread()
        {
            UdpClient udpClient = new UdpClient(6382);
            // Receive overwrites this with the sender's address; its starting value does not
            // filter senders.
            IPEndPoint RemoteIpEndPoint = new IPEndPoint(IPAddress.Parse("127.0.0.1"), 6382);
            IPEndPoint LocalIpEndPoint = new IPEndPoint(IPAddress.Parse("127.0.0.1"), 6383);

            Socket sock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

            try
            {
                //Start the server
                while (true)
                {
                    // Blocks until a datagram arrives; the empty datagram that Dispose sends also
                    // lands here.
                    Byte[] receivedByteData = udpClient.Receive(ref RemoteIpEndPoint);  //Get a message
                    //Break the loop exit the thread if asked to
                    if (exit)
                    {
                        udpClient.Close();
                        return;
                    }

                    Byte[] responseByteData;
                    try
                    {
                        // Any exception from parsing, such as an index past the end of a short
                        // datagram, becomes a null reply, so the datagram falls through to the
                        // text echo below.
                        responseByteData = ParseTcpMessage(receivedByteData, receivedByteData.Length);
                    }
                    catch (Exception)
                    {
                        responseByteData = null;
                    }
                    if (responseByteData != null)
                    {
                        //Send the response
                        sock.SendTo(responseByteData, LocalIpEndPoint);
                    }
                    else
                    {
                        // Example: the datagram "hello" reaches MessageCallback as "hello", and
                        // "HELLO" is sent back to port 6383.
                        String returnData = Encoding.ASCII.GetString(receivedByteData, 0, receivedByteData.Length);     //Interpret the message
                        MessageCallback?.Invoke(returnData);
                        //Send back a response.
                        returnData = returnData.ToUpper();  //We are even more intelligent than a button!

                        Byte[] data = Encoding.ASCII.GetBytes(returnData);
                        sock.SendTo(data, LocalIpEndPoint);
                    }
                }
            }
            catch (SocketException e)
            {
                // A socket error is reported through MessageCallback and ends the thread; the
                // finally block still closes the client.
                MessageCallback?.Invoke(e.Message);
                return;
            }
            finally
            {
                udpClient.Close();
            }
        }

        /// <summary>
        /// Serves one client at a time: the next AcceptTcpClient is reached only after the current
        /// client disconnects or its handling throws.
        /// </summary>
        void TCPIPServerThread()
        {
            _server = new TcpListener(IPAddress.Parse("127.0.0.1"), 6381);
            // Each Read fills at most these 256 bytes, and its result is handled as one whole
            // message. A command split across reads, or two commands in one read, are not put back
            // together.
            Byte[] bytes = new Byte[256];
            String data = null;
            try
            {
                // Start listening for client requests.
                _server.Start();

                do
                {
                    // Blocks until a client connects; it throws once Dispose closes the listener
                    // socket, and the outer catch then ends the thread.
                    TcpClient client = _server.AcceptTcpClient();
                    try
                    {
                        NetworkStream stream = client.GetStream();

                        data = null;                                    //I do clear this for some reason unknown?
                        // -1 means no timeout, so Read blocks until data arrives or the client
                        // closes; a Read that returns 0 marks the close and ends the inner loop.
                        stream.ReadTimeout = -1;
                        int i;

                        while ((i = stream.Read(bytes, 0, bytes.Length)) != 0)
                        {
                            // Unlike the UDP path, an exception here is not caught per message: it
                            // reaches the catch below, and the connection is closed.
                            Byte[] responseData = ParseTcpMessage(bytes, i);
                            if (responseData != null)
                            {
                                stream.Write(responseData, 0, responseData.Length);
                            }
                            else
                            {
                                data = Encoding.ASCII.GetString(bytes, 0, i);   //Interpret the message
                                MessageCallback?.Invoke(data);
                                data = data.ToUpper();  //We are even more intelligent than a button!

                                Byte[] sendData = Encoding.ASCII.GetBytes(data);    //Send back a response.
                                stream.Write(sendData, 0, sendData.Length);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        client.Close();
                    }
                } while (!exit);

                // Stop listening for new clients.
                _server.Stop();
                return;
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                // Stop listening for new clients.
                _server.Stop();
            }
        }

        //For sending arbitrary stream data
        //Classes sending the audio data should construct the appropriate
        //packet and send it via this function
        public bool SendUdpDatagram(Byte[] packet, int port)
        {
            IPEndPoint LocalIpEndPoint = new IPEndPoint(IPAddress.Parse("127.0.0.1"), port);
            Socket sock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);


            try
            {
                if (sock.SendTo(packet, LocalIpEndPoint) != packet.Length)
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                sock.Close();
            }

            return true;
        }

        //Parse the TCPIP commands for GUI and MATLAB use
        //returns NULL if bad message
        byte[] ParseTcpMessage(byte[] msg, int length)
        {
            // Apart from this empty check, no length is checked: each command reads fixed byte
            // positions of msg, and a message that is too short throws IndexOutOfRangeException
            // for the calling thread to handle. Every reply starts with the command byte, and most
            // follow it with a status byte of 1 or 0.
            if (length < 1)
                return null;

            // Command byte; any value not handled below returns null, so the caller echoes the
            // message as text.
            switch (msg[0])
            {
                case 1: //Perform an I2C Command
                    if (true)
                    {
                        // Request layout: byte 1 is passed to the board unchanged, byte 2 is the
                        // write count, byte 3 is the read count, and the write bytes start at byte
                        // 4. Example: {1, d, 2, 3, w0, w1} writes two bytes and asks for three.
                        Byte[] writeData = new byte[msg[2]];
                        Array.Copy(msg, 4, writeData, 0, writeData.Length);
                        Byte[] readData = new byte[msg[3]];

                        if (board.DutI2CWriteAndRead(msg[1], ref writeData, ref readData, msg[2], msg[3]))
                        {
                            // The success reply echoes request bytes 0 to 3 with byte 2 replaced
                            // by 1, then adds the read bytes: {1, d, 1, 3, r0, r1, r2}. The write
                            // count is not returned.
                            Byte[] retData = new byte[msg[3] + 4];
                            Array.Copy(msg, 0, retData, 0, 4);
                            retData[2] = 1;
                            Array.Copy(readData, 0, retData, 4, msg[3]);
                            return retData;
                        }
                        else
                        {
                            // The failure reply is the same four-byte header with byte 2 set to 0
                            // and no data.
                            Byte[] retData = new byte[4];
                            Array.Copy(msg, 0, retData, 0, 4);
                            retData[2] = 0;
                            return retData;
                        }
                    }

                case 2: //Find the I2C Board Devices
                    if (true)
                    {
                        byte numFound = 0;
                        Byte[] foundBuffer = new byte[60];  //This is arbitrarily aggressive

                        if (board.DutI2CDeviceSearch(ref numFound, ref foundBuffer))
                        {
                            // The reply is {2, 1, n, found bytes...}, so three devices give a
                            // six-byte reply; failure gives {2, 0}.
                            Byte[] retData = new byte[numFound + 3];
                            retData[0] = msg[0];
                            retData[1] = 1;
                            retData[2] = numFound;
                            //copy the found board buffer
                            Array.Copy(foundBuffer, 0, retData, 3, numFound);
                            return retData;
                        }
                        else
                        {
                            Byte[] retData = new byte[2];
                            retData[0] = msg[0];
                            retData[1] = 0;
                            return retData;
                        }
                    }

                case 10: //Execute an NVM Sequence
                    if (true)
                    {
                        // Byte 1 is handed to NVMExecuteSequence; the reply is {10, 1} on success
                        // or {10, 0} on failure.
                        Byte[] retData = new byte[2];
                        retData[0] = msg[0];

                        if (board.NVMExecuteSequence(msg[1]))
                            retData[1] = 1;
                        else
                            retData[1] = 0;

                        return retData;
                    }

                case 16: //Perform Supply Voltages
                    if (true)
                    {
                        // With no active board the reply is {16, 0}, and nothing else in msg is
                        // read.
                        if (board.ActiveBoard == null)
                        {
                            Byte[] board_retData = new byte[2];
                            board_retData[0] = msg[0];
                            board_retData[1] = 0;
                            return board_retData;
                        }


                        // The new instance is replaced on the next line by the board's current
                        // supplies, so any setting not selected below keeps its present value.
                        AUDINT4Comms.BoardSupplies sup = new AUDINT4Comms.BoardSupplies();

                        sup = board.ActiveBoard.SupplyVoltages;

                        Byte[] retData = new byte[10];
                        retData[0] = msg[0];

                        retData[1] = 1;//Assume success, only return 0 when setting the supplies fails
                        // Byte 8 selects which settings to change, one bit each. Bits 0 to 5 pick
                        // the levels in bytes 1 to 6 (AVDD, DVDD, DVDDIO, HPVDD, I2CVDD, IOVDD),
                        // and bits 6 and 7 pick EN_3V3 and EN_5V; the matching enable bits come
                        // from byte 7. When byte 8 is 0, nothing is set, not even byte 9, and the
                        // reply only reports the current values.
                        if (msg[8] != 0)
                        {
                            if ((msg[8] & 0x01) != 0)
                            {
                                // Levels travel in steps of 1/50: a byte of 165 gives 3.3, and the
                                // largest possible value is 255 / 50 = 5.1.
                                sup.AVDD = (double)msg[1] / 50.0;
                                sup.EN_AVDD = (msg[7] & 0x01) != 0;
                            }

                            if ((msg[8] & 0x02) != 0)
                            {
                                sup.DVDD = (double)msg[2] / 50.0;
                                sup.EN_DVDD = (msg[7] & 0x02) != 0;
                            }

                            if ((msg[8] & 0x04) != 0)
                            {
                                sup.DVDDIO = (double)msg[3] / 50.0;
                                sup.EN_DVDDIO = (msg[7] & 0x04) != 0;
                            }

                            if ((msg[8] & 0x08) != 0)
                            {
                                sup.HPVDD = (double)msg[4] / 50.0;
                                sup.EN_HPVDD = (msg[7] & 0x08) != 0;
                            }

                            if ((msg[8] & 0x10) != 0)
                                sup.I2CVDD = (double)msg[5] / 50.0;

                            if ((msg[8] & 0x20) != 0)
                                sup.IOVDD = (double)msg[6] / 50.0;

                            if ((msg[8] & 0x40) != 0)
                                sup.EN_3V3 = (msg[7] & 0x40) != 0;
                            if ((msg[8] & 0x80) != 0)
                                sup.EN_5V = (msg[7] & 0x80) != 0;


                            // Bit 7 of byte 9 asks to change SupplyAuto, and bit 0 holds the new
                            // value.
                            if ((msg[9] & 0x80) != 0)
                                sup.SupplyAuto = (msg[9] & 0x01) != 0;

                            // The board is called once with all the selected changes, and only its
                            // overall result is reported.
                            if (!board.SetBoardSupplies(sup))
                                retData[1] = 0;
                        }

                        //Send back the values
                        sup = board.ActiveBoard.SupplyVoltages;
                        // The values are read back from the board after setting, so the reply
                        // shows what the board holds. Each level is multiplied by 50 and cast to a
                        // byte, which truncates, so 3.3 comes back as 165. Byte 8 carries the
                        // board's enables byte as it is.
                        retData[2] = (byte)(sup.AVDD * 50);
                        retData[3] = (byte)(sup.DVDD * 50);
                        retData[4] = (byte)(sup.DVDDIO * 50);
                        retData[5] = (byte)(sup.HPVDD * 50);
                        retData[6] = (byte)(sup.I2CVDD * 50);
                        retData[7] = (byte)(sup.IOVDD * 50);
                        retData[8] = sup.enables;
                        retData[9] = (byte)(sup.SupplyAuto ? 1 : 0);

                        return retData;
                    }

                case 20: //GPIO Access
                    if (true)
                    {
                        Byte[] dataToPass = new byte[8];
                        Array.Copy(msg, 1, dataToPass, 0, 8);

                        // Request bytes 1 to 8 go to GPIOAccess. A null result makes the whole
                        // message fall through to the text echo; otherwise the returned array is
                        // the reply, with byte 0 overwritten by 20.
                        dataToPass = board.GPIOAccess(dataToPass);

                        if (dataToPass == null)
                            return null;

                        dataToPass[0] = msg[0];

                        return dataToPass;
                    }

                case 26: //Perform DAI MODE, MCLK and PLAYBACK INTERFACE Configuration
                    if (true)
                    {
                        if (board.ActiveBoard == null)
                        {
                            Byte[] board_retData = new byte[2];
                            board_retData[0] = msg[0];
                            board_retData[1] = 0;
                            return board_retData;
                        }

                        Byte[] retData = new byte[10];
                        retData[0] = msg[0];

                        retData[1] = 1;//Assume success, only return 0 on valid parameter error, not on failures to comply

                        //Set DAI OUT
                        if((msg[2] & 0x80) != 0)
                        {
                            // Each setting has its own request byte and is applied only when
                            // selected. Bit 7 of byte 2 sets the DAI outputs from bit 0, bit 7 of
                            // byte 3 sets the playback source from bits 0 to 2, a nonzero byte 4
                            // sets MCLK, and bit 7 of byte 9 sets the mode from bits 0 to 3.
                            if (!board.EnableDAIOutputs((msg[2] & 0x01) != 0))
                                retData[1] = 0;
                        }

                        //Set playbaack source
                        if ((msg[3] & 0x80) != 0)
                        {
                            if(!board.SetPlaybackSource((AUDINT3Comms.AI3COM.DAI_PB_SOURCE)(msg[3] & 0x07)))
                                retData[1] = 0;
                        }

                        //Set MCLK
                        if (msg[4] != 0)
                        {
                            //frequency is stored in Hz so calculate that here.
                            int freqHz = msg[5] + (msg[6] << 8) + (msg[7] << 16) + (msg[8] << 24); ;
                            // Bytes 5 to 8 hold the frequency in little-endian order, so {0x80,
                            // 0xBB, 0x00, 0x00} gives 0x80 + 0xBB·256 = 48000. Bit 4 of byte 4
                            // selects the internal source.
                            byte sourceInternal = 0;

                            if ((msg[4] & 0x10) != 0)
                                sourceInternal = 1;

                            if (!board.SetMclkFrequency(freqHz, (byte)sourceInternal))
                                retData[1] = 0;
                        }

                        //Set MODE
                        if ((msg[9] & 0x80) != 0)
                        {
                            //kick out annoying top bit
                            msg[9] = (byte)(msg[9] & 0x0F);
                            // msg[9] is masked in place, so the caller's buffer is changed.
                            if (!board.SetDAIMode((AUDINT3Comms.AI3COM.DAI_MODE)msg[9]))
                                retData[1] = 0;
                        }

                        //Return the results
                        AUDINT3Comms.AI3COM.DAI_MODE mode = 0;
                        AUDINT3Comms.AI3COM.DAI_PB_SOURCE pb_source = 0;
                        // GetDAIInfo writes its second value straight into reply byte 2; the mode
                        // and the playback source go into bytes 9 and 3 below.
                        board.GetDAIInfo(ref mode, ref retData[2], ref pb_source);                        

                        //Fetch MCLK to return the set/actual value
                        int mclkFreqHz = 0;
                        byte useInternal = 66;
                        board.GetMclkFrequency(ref mclkFreqHz, ref useInternal);

                        retData[3] = (byte)pb_source;
                        retData[4] = useInternal;
                        // The board's MCLK frequency goes back in the same little-endian order as
                        // the request, with 48000 as 0x80, 0xBB, 0x00, 0x00. The reply therefore
                        // shows the value the board reports, not the one requested.
                        retData[5] = (byte)(mclkFreqHz & 0x000000FF);
                        retData[6] = (byte)((mclkFreqHz & 0x0000FF00) >> 8);
                        retData[7] = (byte)((mclkFreqHz & 0x00FF0000) >> 16);
                        retData[8] = (byte)((mclkFreqHz & 0xFF000000) >> 24);

                        retData[9] = (byte)mode;

                        return retData;
                    }

                case 27: //Set/Get NCO
                    if (true)
                    {
                        if (board.ActiveBoard == null)
                        {
                            Byte[] board_retData = new byte[2];
                            board_retData[0] = msg[0];
                            board_retData[1] = 0;
                            return board_retData;
                        }

                        Byte[] retData = new byte[20];
                        retData[0] = msg[0];

                        retData[1] = 1; //Success by default.

                        // Request: bit 0 of byte 1 sets frequency and bit 1 sets amplitude, byte 2
                        // is the generator index, and bit 7 of byte 3 sets the mode from bits 0 to
                        // 6. Bytes 4 to 11 hold the frequency and bytes 12 to 19 the amplitude, as
                        // doubles in BitConverter's machine byte order.
                        int genIndex = msg[2];

                        if ((msg[3] & 0x80) != 0) //Set Type
                        {
                            // Bit 7 is cleared in the caller's buffer before the range check. A
                            // mode above NCO_AUTO_SWEEP reports failure, and so does a false
                            // result from SetGenMode.
                            msg[3] &= 0x7F;
                            if (msg[3] > (byte)SigGenData.Modes.NCO_AUTO_SWEEP)
                                retData[1] = 0;

                            if (!sgData.SetGenMode(genIndex, msg[3]))
                                retData[1] = 0;
                        }
                        if ((msg[1] & 0x01) != 0)   //Set frequency
                        {
                            // Reads eight bytes from offset 4, so when this bit is set the message
                            // must be at least 12 bytes long; an amplitude at offset 12 needs 20.
                            double freq = BitConverter.ToDouble(msg, 4);

                            if (!(sgData.SetFrequency(genIndex, freq, "Hz")))
                                retData[1] = 0;
                        }
                        if ((msg[1] & 0x02) != 0) //Set Amplitude
                        {
                            double ampl = BitConverter.ToDouble(msg, 12);
                            if (!sgData.SetAmplitude(genIndex, ampl, "FFS"))
                                retData[1] = 0;
                        }

                        //Return the current settings
                        Byte[] freqByte = BitConverter.GetBytes(sgData.GetFrequency(genIndex, "Hz"));
                        // The reply follows the request layout: the index in byte 2, the mode from
                        // modeArray in byte 3, the frequency at offset 4 and the amplitude at
                        // offset 12, all read back from sgData in Hz and FFS.
                        Byte[] amplByte = BitConverter.GetBytes(sgData.GetAmplitude(genIndex, "FFS"));

                        retData[2] = (byte)(genIndex & 0xFF);

                        retData[3] = (byte)sgData.modeArray[genIndex];

                        Array.Copy(freqByte, 0, retData, 4, 8);
                        Array.Copy(amplByte, 0, retData, 12, 8);

                        return retData;
                    }


                // Unknown commands give null, which both server threads turn into the text echo.
                default:
                    return null;
            }


        }
    }
}
