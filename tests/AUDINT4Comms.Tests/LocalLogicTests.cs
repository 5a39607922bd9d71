/*
 * Checks two local helpers on their own: the audio PLL calculator must hit requested frequencies
 * to the hertz and reject out-of-range ones, and the hex writer and reader must round-trip bytes
 * across 64 KiB address windows and refuse a file with a bad checksum.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AUDINT4Comms;
using Xunit;

public class LocalLogicTests
{
    [Fact]
    public void PllSettingsReachTheAskedFrequency()
    {
        var pll = new AudioPLLCalcs(12.288e6);
        Assert.InRange(pll.DIV_SELECT, 27, 54);
        // Precision 0 compares after rounding to whole hertz, so the result must land within half
        // a hertz of 12.288 MHz.
        Assert.Equal(12.288e6, pll.ActualFrequency, 0);
        Assert.Equal(250e6, new AudioPLLCalcs(250e6).ActualFrequency, 0); // the PLL at 4 x 250 MHz

        Assert.Throws<ArgumentOutOfRangeException>(() => new AudioPLLCalcs(1000));
        Assert.Throws<ArgumentOutOfRangeException>(() => new AudioPLLCalcs(400e6));
    }

    [Fact]
    public void HexFileWrittenIsReadBack()
    {
        string path = Path.GetTempFileName();
        var data = new List<Tuple<uint, byte>>();
        for (uint a = 0; a < 40; a++) data.Add(Tuple.Create(0x1000 + a, (byte)(a * 3)));
        // 0x12000 lies above 0xFFFF, so the writer needs an extended address for it, and the gap
        // after 0x1027 makes it a second region.
        for (uint a = 0; a < 5; a++) data.Add(Tuple.Create(0x12000 + a, (byte)(0xA0 + a)));

        Assert.True(new HexWriter().WriteHexFile(data, path));
        var reader = new HexReader();
        Assert.True(reader.ReadFile(path));

        Assert.Equal(2, reader.memRegions.Count);
        Assert.Equal(0x1000u, reader.lowestAddress);
        // Sorting both sides checks the bytes without depending on the order in which the reader
        // lists them.
        Assert.Equal(data.OrderBy(t => t.Item1).Select(t => t.Item2), reader.binFile.OrderBy(t => t.Item1).Select(t => t.Item2));

        // Regions whose records meet a window end: 24 bytes from 0xFFF8, 4 bytes from 0x1FFF4.
        var regions = new[] { 0xFFF8u, 0x1FFF4u }.Zip(new[] { 24, 4 }, (start, count) =>
        {
            var region = new MemoryRegion { startAddress = start };
            for (int i = 0; i < count; i++) region.dataList.Add((byte)(start + i));
            return region;
        }).ToList();
        Assert.True(new HexWriter().WriteHexFile(regions, path));
        // From 0xFFF8 only 8 bytes fit before 0x10000, so the record there must stop at that point
        // and the other 16 bytes go under the next window.
        Assert.All(File.ReadAllLines(path).Where(line => line.Substring(7, 2) == "00"), record =>
            Assert.True(Convert.ToInt32(record.Substring(3, 4), 16) + Convert.ToInt32(record.Substring(1, 2), 16) <= 0x10000, record)); // no record runs past its window
        var crossing = new HexReader();
        Assert.True(crossing.ReadFile(path));
        Assert.Equal(regions.SelectMany(r => r.dataList.Select((b, i) => Tuple.Create(r.startAddress + (uint)i, b))), crossing.binFile);

        File.WriteAllLines(path, new[] { ":0100000001FF" }); // bad checksum
        Assert.False(new HexReader().ReadFile(path));
        File.Delete(path);
    }
}
