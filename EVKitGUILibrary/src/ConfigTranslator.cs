/*
 * Saves a ConfigData object to a sectioned text file and loads it back. WriteConfigFile writes the
 * global sections first: software version, the device count with its address list, an optional
 * MCLK frequency, and optional AUDINT and SoundWire master register lists. It then writes one
 * block per device address, holding the revision and the control and test registers.
 * ParseConfigFile reads line by line, remembering the last recognised header, so data lines are
 * routed by section rather than by their position in the file. The two methods share the header
 * strings, and the enum values index into that array.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace EVKitGUILibrary
{
    /// <summary>
    /// This class is part of the configuration file feature that is present in the EVKitGUI
    /// </summary>
    public static class ConfigTranslator
    {
        /// <summary>
        /// An array of the files section headers in the sequence that they will be written to or parsed from a file
        /// </summary>
        private static readonly string[] sectionHeaders = new string[]
                                    {   "[Software Version]",
                                        "[Device Count]",
                                        "[Device Address]",
                                        "[Device Version]",
                                        "[Control Registers]",
                                        "[Test Registers]",
                                        "[AUDINT Registers]",
                                        "[SoundWire Master Registers]",
                                        "[AUDINT MCLK Frequency]"};

        /// <summary>
        /// An enumeration of the section headers. The index values must correspond with the sectionHeaders string array.
        /// </summary>
        private enum SectionHeaders { SWVER = 0, DEVCNT, DEVADDR, REVID, CTRLREG, TESTREG, AUDINT, SWMSTR, MCLK };

        /// <summary>
        /// Writes CRLF-terminated text in the layout ParseConfigFile reads. Returns false if any
        /// write inside the try throws, and true otherwise. Disposing the StreamWriter at the end
        /// of the using block also closes configFile, so the caller cannot keep using that stream
        /// afterward.
        /// </summary>
        public static bool WriteConfigFile(FileStream configFile, ConfigData configData)
        {
            using (StreamWriter writer = new StreamWriter(configFile))
            {
                try
                {
                    // The title line starts with "; ". The reader ignores it because no section
                    // header is active yet at that point.
                    writer.Write("; " + Application.ProductName + " Configuration File\r\n" + "\r\n");      // Write initial line with Software name

                    writer.Write(sectionHeaders[(int)SectionHeaders.SWVER] + "\r\n");                       // Write Software Version string
                    writer.Write(configData.SoftwareVersion + "\r\n" + "\r\n");

                    writer.Write(sectionHeaders[(int)SectionHeaders.DEVCNT] + "\r\n");                      // Write Device Count and Address data
                    // The address list is built as "0x20,0x21," and the trailing comma is trimmed
                    // off. With no addresses it stays empty, and the line becomes "0 ()".
                    string addr_string = "";
                    foreach (int addr in configData.DUTAddresses)
                    {
                        addr_string += "0x" + addr.ToString("X2") + ",";
                    }
                    addr_string = addr_string.Trim(',');
                    // Example: addresses 0x20 and 0x21 give "2 (0x20,0x21)". The reader uses only
                    // the addresses inside the parentheses and ignores the leading count.
                    writer.Write(configData.DUTAddresses.Count + " (" + addr_string + ")\r\n");

                    if (configData.MCLKFrequency != null)                                           // Check if MCLK value has been set
                    {
                        writer.Write("\r\n" + sectionHeaders[(int)SectionHeaders.MCLK] + "\r\n");  // If yes, write MCLK freq data
                        // The value is written in default decimal form behind a "0x" prefix. The
                        // reader strips "0x" and parses decimal, so 12288000 round-trips as
                        // "0x12288000".
                        writer.Write(string.Format("0x{0}\r\n", configData.MCLKFrequency));
                    }

                    if (configData.AUDINTRegisters.Count > 0)                                       // Write AUDINT Registers if they exist
                    {
                        writer.Write("\r\n" + sectionHeaders[(int)SectionHeaders.AUDINT] + "\r\n");
                        foreach ((int RegAddr, byte RegValue) reg in configData.AUDINTRegisters)
                        {
                            // X2 pads to at least two digits, and wider addresses print more
                            // digits. The reader accepts any number of hex digits on either side
                            // of the tab.
                            writer.Write(string.Format("0x{0:X2}\t0x{1:X2}\r\n", reg.RegAddr, reg.RegValue));
                        }
                    }

                    if (configData.SWMstRegisters.Count > 0)                                        // Write SoundWire Master Registers if they exist
                    {
                        writer.Write("\r\n" + sectionHeaders[(int)SectionHeaders.SWMSTR] + "\r\n");
                        foreach ((int RegAddr, byte RegValue) reg in configData.SWMstRegisters)
                        {
                            writer.Write(string.Format("0x{0:X2}\t0x{1:X2}\r\n", reg.RegAddr, reg.RegValue));
                        }
                    }

                    // Each device gets its own block: [Device Address], an optional [Device
                    // Version], [Control Registers] and, if any exist, [Test Registers]. On
                    // reading, each data line goes to the device named by the most recent address
                    // line.
                    foreach (int addr in configData.DUTAddresses)                                   // Write data for specific DUTs
                    {
                        writer.Write("\r\n" + "\r\n" + sectionHeaders[(int)SectionHeaders.DEVADDR] + "\r\n"); // Device Address
                        writer.Write("0x" + addr.ToString("X2") + "\r\n" + "\r\n");
                        // A REVID of -1 or below means no revision is stored, so the header is
                        // skipped and the reader never sets REVID for that device.
                        if (configData[addr].REVID > -1)                    // Device Revision
                        {
                            writer.Write(sectionHeaders[(int)SectionHeaders.REVID] + "\r\n");
                            if (configData[addr].REVID != -1)
                            {
                                writer.Write("0x" + configData[addr].REVID.ToString("X2") + "\r\n" + "\r\n");
                            }
                        }
                        // The control register header is written even when the list is empty. The
                        // test register header is written only when there are test registers.
                        writer.Write(sectionHeaders[(int)SectionHeaders.CTRLREG] + "\r\n");         // Control Registers
                        foreach ((int RegAddr, byte RegValue) reg in configData[addr].ControlRegisters)
                        {
                            // Control and test register addresses are padded to four hex digits.
                            // Values always fit in two, because they are bytes.
                            writer.Write("0x" + reg.RegAddr.ToString("X4") + "\t0x" + reg.RegValue.ToString("X2") + "\r\n");
                        }
                        if (configData[addr].TestRegisters.Count > 0)                               // Test Registers
                        {
                            writer.Write("\r\n" + sectionHeaders[(int)SectionHeaders.TESTREG] + "\r\n");
                            foreach ((int RegAddr, byte RegValue) reg in configData[addr].TestRegisters)
                            {
                                writer.Write("0x" + reg.RegAddr.ToString("X4") + "\t0x" + reg.RegValue.ToString("X2") + "\r\n");
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Builds a new ConfigData from configFile. Returns true only if at least one device was
        /// added, regardless of which other sections were present. Malformed numbers make Convert
        /// throw, and the exception leaves this method. Disposing the StreamReader closes
        /// configFile.
        /// </summary>
        public static bool ParseConfigFile(Stream configFile, out ConfigData configData)
        {
            configData = new ConfigData();

            // Only these characters are stripped from both ends of each line. Spaces are kept, so
            // a header or register line with surrounding spaces will not match the anchored
            // patterns.
            char[] charsToTrim = {',', '\"', '\n', '\r', '\t'};                                     // Allow comma, quotes, lines, tabs to line start/end
            Regex regexHexAddrList = new Regex(@"^\((0x\d\d)+$");                                   // Format: (0x20,0x21,...)
            // Both fields must be "0x" followed by hex digits, separated by one tab or comma, for
            // example "0x0010\t0x3F".
            Regex regexRegData = new Regex(@"^(0x[\dabcdefABCDEF]+)[\t,](0x[\dabcdefABCDEF]+)$");   // Format: 0xHEX[,\t]0xHEX
            Regex regexSectionHeader = new Regex(@"^\[.+\]$");                                      // Format: [.*]

            int lineIndex = 0;
            // Null until a known header is seen. Data lines read while it is null, such as the
            // title line, are ignored.
            SectionHeaders? currentHeader = null;
            // 255 matches the 0xFF placeholder added when the device list is empty. Registers read
            // before any [Device Address] line go to that device.
            int currentDevAddr = 255;

            using (var reader = new StreamReader(configFile))
            {
                while (!reader.EndOfStream)
                {
                    string line = reader.ReadLine().Trim(charsToTrim);

                    // Blank lines and lines made only of trimmed characters are skipped entirely.
                    if (!line.Equals(""))
                    {
                        // Section header index assignment
                        if (regexSectionHeader.IsMatch(line))
                        {
                            // Header matching is exact and case-sensitive against the
                            // sectionHeaders strings.
                            if (line.Equals(sectionHeaders[(int)SectionHeaders.SWVER]))
                            {
                                currentHeader = SectionHeaders.SWVER;
                            }
                            else if (line.Equals(sectionHeaders[(int)SectionHeaders.DEVCNT]))
                            {
                                currentHeader = SectionHeaders.DEVCNT;
                            }
                            else if (line.Equals(sectionHeaders[(int)SectionHeaders.DEVADDR]))
                            {
                                currentHeader = SectionHeaders.DEVADDR;
                            }
                            else if (line.Equals(sectionHeaders[(int)SectionHeaders.REVID]))
                            {
                                currentHeader = SectionHeaders.REVID;
                            }
                            else if (line.Equals(sectionHeaders[(int)SectionHeaders.CTRLREG]))
                            {
                                currentHeader = SectionHeaders.CTRLREG;
                            }
                            else if (line.Equals(sectionHeaders[(int)SectionHeaders.TESTREG]))
                            {
                                currentHeader = SectionHeaders.TESTREG;
                            }
                            else if (line.Equals(sectionHeaders[(int)SectionHeaders.AUDINT]))
                            {
                                currentHeader = SectionHeaders.AUDINT;
                            }
                            else if (line.Equals(sectionHeaders[(int)SectionHeaders.SWMSTR]))
                            {
                                currentHeader = SectionHeaders.SWMSTR;
                            }
                            else if (line.Equals(sectionHeaders[(int)SectionHeaders.MCLK]))
                            {
                                currentHeader = SectionHeaders.MCLK;
                            }
                            else
                            {
                                // An unrecognised bracketed header clears the section, so its data
                                // lines are skipped until the next known header.
                                currentHeader = null;
                            }
                        }
                        // Section header is set, so parse data within section
                        else if (currentHeader != null)
                        {
                            switch (currentHeader)
                            {
                                // ##### SWVERSION #####
                                case SectionHeaders.SWVER:
                                    // Every line in this section overwrites the version, so the
                                    // last one wins.
                                    configData.SoftwareVersion = line;
                                    break;

                                // ##### DEVICE_COUNT #####
                                case SectionHeaders.DEVCNT:
                                    // Example: "2 (0x20,0x21)" is split at "(" to give
                                    // "0x20,0x21)". The ")" is trimmed, "0x" is removed, and
                                    // splitting on commas gives ["20","21"]. A line with no "("
                                    // fails at the [1] index.
                                    string[] devAddrStrings = line.Split('(')[1].Trim(')').Replace("0x", "").Split(',');

                                    if (devAddrStrings.Count() == 0)
                                    {
                                        devAddrStrings[0] = "0xFF";
                                    }
                                    else if (devAddrStrings[0] == "")
                                    {
                                        // "0 ()" yields one empty string. Replacing it with "0xFF"
                                        // adds a single device at 255, because Convert.ToByte with
                                        // base 16 accepts a "0x" prefix.
                                        devAddrStrings[0] = "0xFF";
                                    }

                                    foreach (string devAddrString in devAddrStrings)
                                    {
                                        // An address above FF makes Convert.ToByte throw
                                        // OverflowException.
                                        configData.AddDevice(Convert.ToByte(devAddrString, 16));
                                    }
                                    break;

                                // ##### DEVICE_ADDRESS #####
                                case SectionHeaders.DEVADDR:
                                    if (line != "")
                                    {
                                        // Spaces are removed and a "0x" prefix is accepted. Later
                                        // register and revision lines apply to this address until
                                        // another address line appears.
                                        currentDevAddr = Convert.ToInt32(line.Replace(" ", ""), 16);
                                    }
                                    break;

                                // ##### DEVICE_REVID #####
                                case SectionHeaders.REVID:
                                    // Goes to the device selected by the last [Device Address]
                                    // line, or 255 if there was none.
                                    configData[currentDevAddr].REVID = Convert.ToInt32(line.Replace(" ", ""), 16);
                                    break;

                                // ##### DEVICE_CONTORL & TEST REGISTERS #####
                                case SectionHeaders.CTRLREG:
                                case SectionHeaders.TESTREG:
                                    // A line that does not match the register pattern leaves both
                                    // groups empty, and the conversions below cannot succeed.
                                    var regs = regexRegData.Match(line);
                                    int regAddr = Convert.ToInt32(regs.Groups[1].Value, 16);
                                    // The value must be within 0 to FF, or Convert.ToByte throws
                                    // OverflowException.
                                    byte regValue = Convert.ToByte(regs.Groups[2].Value, 16);
                                    // Control and test registers share the parsing code, and only
                                    // the target list differs.
                                    if (currentHeader == SectionHeaders.TESTREG)
                                    {
                                        configData[currentDevAddr].AddTestRegister(regAddr, regValue);
                                    }
                                    else
                                    {
                                        configData[currentDevAddr].AddControlRegister(regAddr, regValue);
                                    }
                                    break;

                                // ##### AUDINT REGISTERS #####
                                case SectionHeaders.AUDINT:
                                    var audintRegs = regexRegData.Match(line);
                                    int audintRegAddr = Convert.ToInt32(audintRegs.Groups[1].Value, 16);
                                    byte audintRegValue = Convert.ToByte(audintRegs.Groups[2].Value, 16);
                                    configData.AddAUDINTRegister(audintRegAddr, audintRegValue);
                                    break;

                                // ##### SOUNDWIREMASTER REGISTERS #####
                                case SectionHeaders.SWMSTR:
                                    var swMstrRegs = regexRegData.Match(line);
                                    int swMstrRegAddr = Convert.ToInt32(swMstrRegs.Groups[1].Value, 16);
                                    byte swMstrRegValue = Convert.ToByte(swMstrRegs.Groups[2].Value, 16);
                                    configData.AddSWMstRegister(swMstrRegAddr, swMstrRegValue);
                                    break;

                                // ##### AUDINT MCLK #####
                                case SectionHeaders.MCLK:
                                    // Parsed as decimal after removing "0x", matching the way
                                    // WriteConfigFile writes this value.
                                    configData.MCLKFrequency= Convert.ToInt32(line.Replace("0x", ""));
                                    break;
                            }
                        }
                        lineIndex++;
                    }
                }
            }

            if (configData.deviceCount < 1)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}
