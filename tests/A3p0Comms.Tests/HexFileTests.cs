using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using A3p0Comms;
using Xunit;

public class HexFileTests
{
    [Fact]
    public void HexFileIsWrittenReadAndEdited()
    {
        string path = Path.GetTempFileName();
        // One run that crosses the 64 KiB window at 0x10000, and a 16-byte region at 0x20000.
        var data = new List<Tuple<uint, byte>>();
        for (uint a = 0xFFF8; a < 0x10008; a++) data.Add(Tuple.Create(a, (byte)a));
        for (uint a = 0x20000; a < 0x20010; a++) data.Add(Tuple.Create(a, (byte)0xEE));

        Assert.True(new HexWriter().WriteHexFile(data, path));
        var reader = new HexReader(path);
        Assert.Equal(2, reader.memRegions.Count);
        Assert.Equal(data.Select(t => t.Item1), reader.binFile.Select(t => t.Item1));
        Assert.Equal(data.Select(t => t.Item2), reader.binFile.Select(t => t.Item2));

        // Put a serial number in the middle of the second region and write the regions back.
        var editor = new HexEditor();
        MemoryRegion serial = editor.GetRegionAtAddress(reader.memRegions, 0x20004, 8);
        Assert.True(editor.WriteStringToRegion(serial, "SN42"));
        Assert.False(editor.WriteStringToRegion(serial, "TOO LONG!"));
        Assert.True(new HexWriter().WriteHexFile(reader.memRegions, path));

        var edited = new HexReader(path);
        Assert.Equal(0xFFF8u, edited.lowestAddress);
        Assert.Equal(0x2000Fu, edited.highestAddress);
        byte[] mem = edited.memArray;
        Assert.Equal("SN42    ", Encoding.ASCII.GetString(mem, 0x20004 - 0xFFF8, 8));
        Assert.Equal(0xEE, mem[0x20003 - 0xFFF8]);
        Assert.Equal(0x07, mem[0x10007 - 0xFFF8]);

        // The same reader given a file whose segment 0x1230 puts its byte at 0x12300 + 4.
        File.WriteAllLines(path, new[] { ":020000021230BA", ":01000400AB50", ":00000001FF" });
        Assert.True(reader.ReadFile(path));
        Assert.Single(reader.memRegions);
        Assert.Equal(Tuple.Create(0x12304u, (byte)0xAB), reader.binFile.Single());
        Assert.Equal(0x12304u, reader.highestAddress);

        // Regions whose records meet a window end: 24 bytes from 0xFFF8, 4 bytes from 0x1FFF4.
        // The same writer then writes a list to a new file, which holds that list alone.
        var writer = new HexWriter();
        var regions = new[] { 0xFFF8u, 0x1FFF4u }.Zip(new[] { 24, 4 }, (start, count) =>
        {
            var region = new MemoryRegion { startAddress = start };
            for (int i = 0; i < count; i++) region.dataList.Add((byte)(start + i));
            return region;
        }).ToList();
        Assert.True(writer.WriteHexFile(regions, path));
        Assert.All(File.ReadAllLines(path).Where(line => line.Substring(7, 2) == "00"), record =>
            Assert.True(Convert.ToInt32(record.Substring(3, 4), 16) + Convert.ToInt32(record.Substring(1, 2), 16) <= 0x10000, record)); // no record runs past its window
        var crossing = new HexReader(path);
        Assert.Equal(regions.SelectMany(r => r.dataList.Select((b, i) => Tuple.Create(r.startAddress + (uint)i, b))), crossing.binFile);
        Assert.True(writer.WriteHexFile(new List<Tuple<uint, byte>> { Tuple.Create(0x30u, (byte)0x77) }, path));
        Assert.Equal(new[] { ":010030007758", ":00000001FF" }, File.ReadAllLines(path));

        File.WriteAllLines(path, new[] { ":0100000001FF" }); // bad checksum
        Assert.False(new HexReader().ReadFile(path));
        File.Delete(path);
    }
}
