/*
 * Runs CommManager with no board attached, so each test's fresh instance works on its virtual
 * board. The tests cover the connection state after the timers have run, batched register writes
 * and reads, the register maps it parses, a failed select of an unknown board, and the three board
 * managers used on their own through ICommDriver.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CommManager;
using RegisterMapTypes;
using Xunit;

// No board is attached here: the USB stand-in (stubs/SetupApi) reports none, so CommManager runs on its virtual board.
public class CommManagerTests
{
    [Fact]
    public void LivesPastTheConnectionTimersWithNoBoard()
    {
        var comm = new CommManager.CommManager();
        // The sleep gives the connection timers time to run. The test passes only if the instance
        // is still on the virtual board afterwards, with no interfaces listed.
        Thread.Sleep(2500);
        Assert.Empty(comm.ConnectedInterfaces);
        Assert.Equal(CommInterfaceType.Virtual, comm.ActiveInterfaceType);
    }

    [Fact]
    public void VirtualBoardWritesAndReadsBackABatchOfSeveralRuns()
    {
        var comm = new CommManager.CommManager();
        comm.SelectActiveInterface(CommInterfaceType.Virtual, "0", Protocol.I2C, 0x38);
        // 0x1000..0x10F9 is cut into runs of 201 and 49; 0x2000 starts a third run.
        var data = Enumerable.Range(0x1000, 250).Append(0x2000).Select(a => (a, (byte)(a * 7))).ToList();

        Assert.True(comm.WriteRegisters(RegisterSpace.DUT, data));
        Assert.True(comm.ReadRegisters(RegisterSpace.DUT, data.Select(x => x.Item1).ToList(), out List<(int, byte)> readBack, 0x38));
        Assert.Equal(data, readBack);
        // data[249] is address 0x1000 + 249 = 0x10F9, the last register of the first 250-address
        // span, so the single read must return 0xCF.
        Assert.True(comm.ReadRegister(RegisterSpace.DUT, 0x10F9, out byte value));
        Assert.Equal(data[249].Item2, value);
        // SWMaster is a separate space on the virtual board, so the same address there still reads
        // 0. The call's return value is not checked.
        comm.ReadRegister(RegisterSpace.SWMaster, 0x1000, out byte otherSpace);
        Assert.Equal(0, otherSpace);
    }

    [Fact]
    public void BoardMapsAreParsed()
    {
        var comm = new CommManager.CommManager();

        RegMap audint = comm.ActiveAUDINTRegMap;
        Assert.Equal(AddressWidth.OneByte, audint.RegisterAddressWidth);
        Assert.Equal(new[] { 0x02, 0x03, 0x05 }, audint.AllRegisterAddresses.OrderBy(x => x));

        RegMap swMaster = comm.ActiveSWMasterRegMap;
        foreach (var name in new[] { "DP1_EN_CH1_B0", "DP2_EN_CH1_B0" })
            Assert.Contains(name, swMaster.WriteRegisterConditions.GetConditions(0x220).Select(x => x.BitFieldName));
        // The field is listed among the write conditions of 0x220, yet it lives at 0x120.
        Assert.Equal(0x120, ((BitField)swMaster.BitFields["DP1_EN_CH1_B0"]).RegisterAddress);
        // Of all the map's addresses, only these three may be marked to skip in a batch write.
        Assert.Equal(new[] { 0x105, 0x205, 0x320 }, swMaster.AllRegisterAddresses.Where(swMaster.RegistersToSkipInBatchWrite.Contains).OrderBy(x => x));
    }

    [Fact]
    public void SelectingAnUnknownSerialThrowsAndLeavesTheVirtualBoardActive()
    {
        var comm = new CommManager.CommManager();
        comm.WriteRegister(RegisterSpace.DUT, 0x40, 0x5A);

        Assert.Throws<KeyNotFoundException>(() => comm.SelectActiveInterface(CommInterfaceType.AUDINT2, "NO-SUCH-BOARD", Protocol.I2C));

        // The type is recorded before the driver throws, so the AUDINT2 map is the one shown.
        Assert.Equal(AddressWidth.TwoBytes, comm.ActiveAUDINTRegMap.RegisterAddressWidth);
        Assert.Equal(new[] { 0xFE, 0xFF }, comm.ActiveAUDINTRegMap.AllRegisterAddresses.OrderBy(x => x));
        // The register written before the failed select still holds its value, so the throw did
        // not reset the virtual board.
        comm.ReadRegister(RegisterSpace.DUT, 0x40, out byte value);
        Assert.Equal(0x5A, value);
    }

    [Fact]
    public void BoardManagersFallBackOnTheirVirtualCommWithNoBoard()
    {
        // Each manager is built outside CommManager and must still serve two-byte-address writes
        // and reads.
        foreach (ICommDriver driver in new ICommDriver[] { new AUDINT2.AUDINT2Manager(), new AUDINT3.AUDINT3Manager(), new AUDINT4.AUDINT4Manager() })
        {
            Assert.True(driver.ActiveInterface.WriteRegister(RegisterSpace.DUT, 0x10, 0xA5, AddressWidth.TwoBytes));
            driver.ActiveInterface.ReadRegister(RegisterSpace.DUT, 0x10, out byte value, AddressWidth.TwoBytes);
            Assert.Equal(0xA5, value);
        }
    }
}
