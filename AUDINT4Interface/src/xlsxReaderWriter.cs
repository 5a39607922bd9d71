/*
 * Moves NVM packet and sequence tables between caller-supplied arrays and an Excel workbook
 * through EPPlus. Import opens the file, takes the "Packets" and "Sequences" worksheets, scans a
 * small corner of each for an anchor heading, and from it works out where the table's rows and
 * columns lie before filling existing array elements in place. Export reuses or adds those two
 * sheets, draws a fixed grid, writes both tables and saves only if both writes succeed. Every
 * public and sheet-level method catches exceptions and reports failure as false. The cell helpers
 * turn text into numbers, with 0 as the fallback for anything unreadable.
 */
using AUDINT3Comms;
using AUDINT4Comms;
using OfficeOpenXml.Drawing;
using OfficeOpenXml.Style;
using OfficeOpenXml;
using System.IO;
using System;
using System.Runtime.CompilerServices;
using System.Reflection.Emit;
using System.Linq;

namespace AUDINT3Interface
{
    public class xlsxReaderWriter
    {
        public xlsxReaderWriter() { }

        /// <summary>
        /// Packets are read before sequences, so a packet failure leaves the sequences untouched
        /// while packets may already be partly overwritten. Opening the file, a missing sheet or
        /// any other exception ends in false rather than a throw.
        /// </summary>
        public bool importNVMDataFromXlsx(string filePath, ref NVMPacket[] packets, ref NVMSequence[] sequences)
        {
            try
            {
                ExcelPackage package = new ExcelPackage(new FileInfo(filePath));

                // Get the worksheets
                ExcelWorksheet packetWs = package.Workbook.Worksheets["Packets"];
                ExcelWorksheet sequenceWs = package.Workbook.Worksheets["Sequences"];

                // Extract the data from the worksheets
                if (!extractPacketData(packetWs, ref packets))
                {
                    return false;
                }

                if (!extractSequenceData(sequenceWs, ref sequences))
                {
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Locates the "Packet Number" heading, then reads one row per packet: number column, then
        /// slave address, read count, write count and write bytes in the columns to its right. The
        /// number column itself is never read; the row's position alone decides the array index.
        /// </summary>
        private bool extractPacketData(ExcelWorksheet ws, ref NVMPacket[] packets)
        {
            try
            {
                int headerLine = 1;
                int startCol = 1;
                int rowIndex = 1;
                int colIndex = 1;
                int endCol = 1;
                int endRow = 1;

                // Scans down each column before moving right: rows 1–6 of column 1, then rows 1–6
                // of column 2, and so on up to column 6. The post-increment compares the old
                // value, so row 6 and column 6 are still checked before giving up.
                while ((string)ws.Cells[headerLine, startCol].Value != "Packet Number")
                {
                    if (headerLine++ > 5)
                    {
                        headerLine = 1;
                        if (startCol++ > 5)
                        {
                            return false;
                        }
                    }
                }

                endCol = startCol;
                // Walks right along the heading row to the first empty cell, then steps back one.
                // Example: headings in B..Q give startCol 2, the loop stops at 18, and endCol
                // becomes 17.
                while (ws.Cells[headerLine, endCol].Value != null)
                {
                    if (endCol++ > 1000) { return false; }
                }
                endCol = endCol - 1;

                endRow = headerLine;
                // Same walk down the number column, giving the last filled row; the 1000 guards
                // make an unbounded table fail instead of looping on.
                while (ws.Cells[endRow, startCol].Value != null)
                {
                    if (endRow++ > 1000) { return false; }
                }
                endRow = endRow - 1;

                for (int packetNum = 0; packetNum < packets.Length; packetNum++)
                {
                    // With the heading on row 2, packet 0 comes from row 3 and packet 5 from row
                    // 8. Once rows run out the method returns true, leaving later packets as they
                    // were.
                    rowIndex = headerLine + packetNum + 1; // Data starts on the row after the headers
                    if (rowIndex > endRow)
                    {
                        return true;
                    }

                    packets[packetNum].SlaveAddress = GetByteFromCell(ws.Cells[rowIndex, startCol + 1]);
                    packets[packetNum].ReadCount = GetByteFromCell(ws.Cells[rowIndex, startCol + 2]);
                    packets[packetNum].WriteCount = GetByteFromCell(ws.Cells[rowIndex, startCol + 3]);

                    // Stops at the last heading column, so write slots with no column in the sheet
                    // keep their current data.
                    for (int writeIndex = 0; writeIndex < packets[packetNum].MaximumWriteCount; writeIndex++)
                    {
                        colIndex = startCol + writeIndex + 4; // Write data starts after the Write Count column
                        if (colIndex > endCol)
                        {
                            break;
                        }

                        packets[packetNum].SetWriteData(writeIndex, GetByteFromCell(ws.Cells[rowIndex, colIndex]));
                    }
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Finds the "SEQUENCE 1" title and reads each sequence from a two-column pair under it:
        /// labels in the left column, values in the right, event rows below the title, then packet
        /// index and delay columns from six rows down.
        /// </summary>
        private bool extractSequenceData(ExcelWorksheet ws, ref NVMSequence[] sequences)
        {
            try
            {
                int headerRow = 1;
                int startCol = 1;
                int rowIndex = 1;
                int colIndex = 1;
                int endCol = 1;
                int endRow = 1;

                // The null test comes first so ToString is never called on an empty cell. This
                // search goes across columns 1–11 before moving down a row, covering rows 1–11.
                while (ws.Cells[headerRow, startCol].Value == null || ws.Cells[headerRow, startCol].Value.ToString() != "SEQUENCE 1")
                {
                    if (startCol++ > 10)
                    {
                        startCol = 1;
                        if (headerRow++ > 10)
                        {
                            return false;
                        }
                    }
                }
                // The title sits over the first pair, so one column left is the sequence index
                // column (B when the title is in C, as export writes it).
                startCol = startCol - 1;

                endCol = startCol + 1;
                // Measures the width from the slave-address row just under the titles, which holds
                // a label and value in every pair column.
                while (ws.Cells[headerRow + 1, endCol].Value != null)
                {
                    if (endCol++ > 1000) { return false; }
                }
                endCol = endCol - 1;

                // Starts at the packet heading row and walks down the index column; more than 1000
                // rows fails the import.
                endRow = headerRow + 5;
                while (ws.Cells[endRow, startCol].Value != null)
                {
                    if (endRow++ > 1000) { return false; }
                }
                endRow = endRow - 1;

                for (int sequenceNum = 0; sequenceNum < sequences.Length; sequenceNum++)
                {
                    // Each sequence takes two columns: with the index column at B (2), sequence 0
                    // uses C/D, and sequence 1 uses E/F. A pair starting past the last filled
                    // column ends the import with true.
                    colIndex = (2 * sequenceNum) + startCol + 1;
                    if (colIndex > endCol)
                    {
                        return true;
                    }

                    // Export writes slave address 0 as the text "Packet", which does not parse, so
                    // it comes back as 0 again.
                    sequences[sequenceNum].SlaveAddress = GetByteFromCell(ws.Cells[headerRow + 1, colIndex + 1]);
                    sequences[sequenceNum].SetInterruptEvent(GetIntFromEventCell(ws.Cells[headerRow + 2, colIndex + 1]));
                    // "Yes" maps to 1 and so to true; "No" and any other text map to 0 and so to
                    // false.
                    sequences[sequenceNum].SetTurnOnEvent(GetIntFromEventCell(ws.Cells[headerRow + 3, colIndex + 1]) == 1);
                    sequences[sequenceNum].SetButtonEvent(GetIntFromEventCell(ws.Cells[headerRow + 4, colIndex + 1]));

                    for (int packetNum = 0; packetNum < sequences[sequenceNum].PacketCount; packetNum++)
                    {
                        // With the title on row 2, packet 0 is on row 8, the same row export
                        // starts from. Both values are stored exactly as parsed.
                        rowIndex = packetNum + headerRow + 6; // Data starts on the row after the column headers
                        sequences[sequenceNum].SetPacketIndex(packetNum, GetIntFromCell(ws.Cells[rowIndex, colIndex]));
                        sequences[sequenceNum].SetPacketDelay(packetNum, GetIntFromCell(ws.Cells[rowIndex, colIndex + 1]));
                    }
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Opens the existing file, or starts a new package if none is there. If either sheet write
        /// fails, the method returns before Save, so nothing is written to disk.
        /// </summary>
        public bool exportNVMDataToXlsx(string filePath, ref NVMPacket[] packets, ref NVMSequence[] sequences)
        {
            try
            {
                ExcelPackage package = new ExcelPackage(new FileInfo(filePath));

                // Check if the worksheet exists
                ExcelWorksheet packetWorksheet = checkForWorksheet(package.Workbook, "Packets");
                if (packetWorksheet == null)
                {
                    // Create the worksheet
                    packetWorksheet = package.Workbook.Worksheets.Add("Packets");
                }

                // Check if the worksheet exists
                ExcelWorksheet sequenceWorksheet = checkForWorksheet(package.Workbook, "Sequences");
                if (sequenceWorksheet == null)
                {
                    // Create the worksheet
                    sequenceWorksheet = package.Workbook.Worksheets.Add("Sequences");
                }

                // Format and write the data to the specific cells
                if (!writePacketWorksheet(packetWorksheet, ref packets))
                {
                    return false;
                }

                if (!writeSequenceWorksheet(sequenceWorksheet, ref sequences))
                {
                    return false;
                }

                // Save the changes to the Excel file
                package.Save();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Exact, case-sensitive name match over all sheets; null means the caller must add the
        /// sheet.
        /// </summary>
        private ExcelWorksheet checkForWorksheet(ExcelWorkbook wb, string wsName)
        {
            foreach (ExcelWorksheet ws in wb.Worksheets)
            {
                if (ws.Name == wsName)
                {
                    return ws;
                }
            }
            return null;
        }

        /// <summary>
        /// Draws a fixed grid over B2:AH262, whatever sequences.Length is. C..AH gives 16
        /// two-column sequence pairs, rows 2–6 hold the titles and event values, row 7 holds the
        /// column headings, and rows 8–262 hold 255 packet rows. Data beyond that area is still
        /// written but has no formatting.
        /// </summary>
        private bool writeSequenceWorksheet(ExcelWorksheet ws, ref NVMSequence[] sequences)
        {
            try
            {
                // Format the Worksheet
                ws.View.ZoomScale = 80;

                // A narrow column A and a short row 1 leave a small margin before the table at B2.
                ws.Column(1).Width = 3.0 / 2.0;

                ws.Row(1).Height = 7.5;

                ws.Column(2).Width = 10.71;
                ws.Row(7).Height = 30.75;
                ws.Cells["B7:AH7"].Style.WrapText = true;

                ws.Cells["C2:D2"].Merge = true;
                ws.Cells["E2:F2"].Merge = true;
                ws.Cells["G2:H2"].Merge = true;
                ws.Cells["I2:J2"].Merge = true;
                ws.Cells["K2:L2"].Merge = true;
                ws.Cells["M2:N2"].Merge = true;
                ws.Cells["O2:P2"].Merge = true;
                ws.Cells["Q2:R2"].Merge = true;
                ws.Cells["S2:T2"].Merge = true;
                ws.Cells["U2:V2"].Merge = true;
                ws.Cells["W2:X2"].Merge = true;
                ws.Cells["Y2:Z2"].Merge = true;
                ws.Cells["AA2:AB2"].Merge = true;
                ws.Cells["AC2:AD2"].Merge = true;
                ws.Cells["AE2:AF2"].Merge = true;
                ws.Cells["AG2:AH2"].Merge = true;
                ws.Cells["B2:B6"].Merge = true; // Seq Idx

                ws.Cells["B2:AH262"].Style.Border.Top.Style = ExcelBorderStyle.Thin;
                ws.Cells["B2:AH262"].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
                ws.Cells["B2:AH262"].Style.Border.Left.Style = ExcelBorderStyle.Thin;
                ws.Cells["B2:AH262"].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                ws.Cells["B2:AH262"].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                ws.Cells["B2:AH262"].Style.VerticalAlignment = ExcelVerticalAlignment.Center;

                ws.Cells["B2:AH262"].Style.Border.BorderAround(ExcelBorderStyle.Medium);

                ws.Cells["B2:AH6"].Style.Border.BorderAround(ExcelBorderStyle.Medium);
                ws.Cells["B7:AH7"].Style.Border.BorderAround(ExcelBorderStyle.Medium);

                // Every other pair (C:D, G:H, …) gets a medium outline, so neighbouring sequences
                // look like alternating bands.
                ws.Cells["C2:D262"].Style.Border.BorderAround(ExcelBorderStyle.Medium);
                ws.Cells["G2:H262"].Style.Border.BorderAround(ExcelBorderStyle.Medium);
                ws.Cells["K2:L262"].Style.Border.BorderAround(ExcelBorderStyle.Medium);
                ws.Cells["O2:P262"].Style.Border.BorderAround(ExcelBorderStyle.Medium);
                ws.Cells["S2:T262"].Style.Border.BorderAround(ExcelBorderStyle.Medium);
                ws.Cells["W2:X262"].Style.Border.BorderAround(ExcelBorderStyle.Medium);
                ws.Cells["AA2:AB262"].Style.Border.BorderAround(ExcelBorderStyle.Medium);
                ws.Cells["AE2:AF262"].Style.Border.BorderAround(ExcelBorderStyle.Medium);

                ws.Cells[7, 2].Value = "Sequence Index";

                // Fill in the data for each sequence
                for (int sequenceNum = 0; sequenceNum < sequences.Length; sequenceNum++)
                {
                    // Sequence n's labels go in column 2n+3 and its values in 2n+4; for n = 1 that
                    // is E and F.
                    ws.Cells[2, (2 * sequenceNum) + 3].Value = $"SEQUENCE {sequenceNum + 1}";
                    ws.Cells[3, (2 * sequenceNum) + 3].Value = "Slv Addr:";
                    ws.Cells[4, (2 * sequenceNum) + 3].Value = "Int?";
                    ws.Cells[5, (2 * sequenceNum) + 3].Value = "Turn-on?";
                    ws.Cells[6, (2 * sequenceNum) + 3].Value = "Button?";
                    ws.Cells[7, (2 * sequenceNum) + 3].Value = "Packet Index";
                    ws.Cells[7, (2 * sequenceNum) + 4].Value = "Delay (µs)";

                    // Address 0 is shown as "Packet"; any other address is shown as two-digit hex,
                    // for example 26 as "0x1A". A button value of 0 is shown as "No".
                    ws.Cells[3, (2 * sequenceNum) + 4].Value = sequences[sequenceNum].SlaveAddress == 0 ? "Packet" : "0x" + sequences[sequenceNum].SlaveAddress.ToString("X2");
                    ws.Cells[4, (2 * sequenceNum) + 4].Value = sequences[sequenceNum].GetInterruptEvent().ToString();
                    ws.Cells[5, (2 * sequenceNum) + 4].Value = sequences[sequenceNum].GetTurnOnEvent() ? "Yes" : "No";
                    ws.Cells[6, (2 * sequenceNum) + 4].Value = sequences[sequenceNum].GetButtonEvent() == 0 ? "No" : sequences[sequenceNum].GetButtonEvent().ToString();

                    for (int packetNum = 0; packetNum < sequences[sequenceNum].PacketCount; packetNum++)
                    {
                        // The index column is only numbered while writing sequence 0, so its
                        // length follows that sequence's PacketCount.
                        if (sequenceNum == 0)
                        {
                            ws.Cells[packetNum + 8, 2].Value = packetNum + 1;
                        }
                        ws.Cells[packetNum + 8, (2 * sequenceNum) + 3].Value = sequences[sequenceNum].GetPacketIndex(packetNum);
                        // The stored delay is multiplied by 10 under the "Delay (µs)" heading; a
                        // stored 5 is written as 50.
                        ws.Cells[packetNum + 8, (2 * sequenceNum) + 4].Value = sequences[sequenceNum].GetPacketDelay(packetNum) * 10;
                    }
                }

                // Finished
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Anchors the table at B2 and sizes it from packets[0].MaximumWriteCount. With 8 write
        /// slots, endCol is 2 + 8 + 3 = 13 (M): B..E hold number, address, read count and write
        /// count, and F..M hold the write bytes. An empty array throws at packets[0], and the
        /// method returns false.
        /// </summary>
        private bool writePacketWorksheet(ExcelWorksheet ws, ref NVMPacket[] packets)
        {
            try
            {
                int rowOffset = 2;
                int colOffset = 2;
                // One heading row plus one row per packet: 4 packets put the last row at 6.
                int endRow = rowOffset + packets.Length;
                int endCol = colOffset + packets[0].MaximumWriteCount + 3;

                // Format the Worksheet
                ws.View.ZoomScale = 80;

                ws.Column(1).Width = 3.0 / 2.0;

                ws.Row(1).Height = 7.5;
                ws.Row(rowOffset).Height = 30.75;
                ws.Cells[rowOffset, colOffset, rowOffset, colOffset + 3].Style.WrapText = true;

                ws.Cells[rowOffset, colOffset, endRow, endCol].Style.Border.Top.Style = ExcelBorderStyle.Thin;
                ws.Cells[rowOffset, colOffset, endRow, endCol].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
                ws.Cells[rowOffset, colOffset, endRow, endCol].Style.Border.Left.Style = ExcelBorderStyle.Thin;
                ws.Cells[rowOffset, colOffset, endRow, endCol].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                ws.Cells[rowOffset, colOffset, endRow, endCol].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                ws.Cells[rowOffset, colOffset, endRow, endCol].Style.VerticalAlignment = ExcelVerticalAlignment.Center;

                ws.Cells[rowOffset, colOffset, endRow, endCol].Style.Border.BorderAround(ExcelBorderStyle.Medium);

                ws.Cells[rowOffset, colOffset, rowOffset, endCol].Style.Border.BorderAround(ExcelBorderStyle.Medium);

                // Outlines the address, read count and write count columns (C..E) as one block.
                ws.Cells[rowOffset, colOffset + 1, endRow, colOffset + 3].Style.Border.BorderAround(ExcelBorderStyle.Medium);

                ws.Cells[rowOffset, colOffset].Value = "Packet Number";
                ws.Cells[rowOffset, colOffset + 1].Value = "Slave Address";
                ws.Cells[rowOffset, colOffset + 2].Value = "Read Count";
                ws.Cells[rowOffset, colOffset + 3].Value = "Write Count";

                for (int writeIndex = 0; writeIndex < packets[0].MaximumWriteCount; writeIndex++)
                {
                    ws.Cells[rowOffset, writeIndex + colOffset + 4].Value = "Write[" + writeIndex.ToString() + "]";
                    ws.Column(writeIndex + colOffset + 4).Width = 11;
                }

                // Fill in the data for each packet
                for (int packetNum = 0; packetNum < packets.Length; packetNum++)
                {
                    // Packet n goes on row n+3; numbering is 1-based in the sheet.
                    ws.Cells[packetNum + rowOffset + 1, colOffset].Value = packetNum + 1;
                    ws.Cells[packetNum + rowOffset + 1, colOffset + 1].Value = "0x" + packets[packetNum].SlaveAddress.ToString("X2");
                    ws.Cells[packetNum + rowOffset + 1, colOffset + 2].Value = packets[packetNum].ReadCount;
                    ws.Cells[packetNum + rowOffset + 1, colOffset + 3].Value = packets[packetNum].WriteCount;

                    // Every write slot up to MaximumWriteCount is written, whatever WriteCount
                    // says, so import can read back the full array.
                    for (int writeIndex = 0; writeIndex < packets[packetNum].MaximumWriteCount; writeIndex++)
                    {
                        // The row here is built from colOffset; because both offsets are 2, it is
                        // the same row as the cells written above.
                        ws.Cells[packetNum + colOffset + 1, writeIndex + colOffset + 4].Value = "0x" + packets[packetNum].GetWriteData(writeIndex).ToString("X2");
                    }
                }

                // Finished
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads a cell as an unsigned number and keeps only its low 8 bits. An empty, null,
        /// negative or non-numeric value gives 0. Example: "0x1ff" → 0x1FF → 0xFF, and "300" → 44.
        /// </summary>
        private byte GetByteFromCell(ExcelRange cell)
        {
            UInt32 extracted = 0;

            if (cell.Value == null)
            {
                return 0;
            }

            // Extract the value
            string value = cell.Value.ToString();

            // Validate the cell
            if (value.Length == 0)
            {
                return 0;
            }

            // Parse to an integer
            value = value.Trim().ToUpper();
            // The ToUpper above makes the "0x" prefix case-insensitive; the hex parse sees only
            // the digits after it.
            if (value.StartsWith("0X"))
            {
                value = value.Substring(2, value.Length - 2);
                if (!UInt32.TryParse(value, System.Globalization.NumberStyles.HexNumber, null, out extracted))
                {
                    return 0;
                }
            }
            else
            {
                if (!UInt32.TryParse(value, out extracted))
                {
                    return 0;
                }
            }

            return (byte)(extracted & 0x000000FF);
        }

        /// <summary>
        /// Same parsing as the byte version but into a signed int with no masking. Hex text is read
        /// as raw bits, so "0xFFFFFFFF" gives -1; unparseable text gives 0.
        /// </summary>
        private int GetIntFromCell(ExcelRange cell)
        {
            int extracted = 0;

            if (cell.Value == null)
            {
                return 0;
            }

            // Extract the value
            string value = cell.Value.ToString();

            // Validate the cell
            if (value.Length == 0)
            {
                return 0;
            }

            // Parse to an integer
            value = value.Trim().ToUpper();
            if (value.StartsWith("0X"))
            {
                value = value.Substring(2, value.Length - 2);
                if (!int.TryParse(value, System.Globalization.NumberStyles.HexNumber, null, out extracted))
                {
                    return 0;
                }
            }
            else
            {
                if (!int.TryParse(value, out extracted))
                {
                    return 0;
                }
            }

            return extracted;
        }

        /// <summary>
        /// Turns event text into a code, ignoring case and surrounding spaces: "Yes" and "Rising"
        /// give 1, "Falling" gives 2, decimal text gives its value, and anything else, including
        /// "No" and hex text, gives 0.
        /// </summary>
        private int GetIntFromEventCell(ExcelRange cell)
        {
            if (cell.Value == null)
            {
                return 0;
            }

            // Extract the value
            string value = cell.Value.ToString();

            value = value.Trim().ToUpper();
            int num = 0;
            if (value == "YES")
            {
                return 1;
            }

            if (value == "RISING")
            {
                return 1;
            }

            if (value == "FALLING")
            {
                return 2;
            }

            if (int.TryParse(value, out num))
            {
                return num;
            }

            return 0;
        }
    }
}
