/*
 * Checks that RegMap parses both map formats it accepts: IP-XACT XML loaded as PDP, and Yoda XML.
 * It also checks the field and register accessors against those maps. Field and Register emit
 * SPIRIT elements, IpXact wraps three registers at a chosen base address, and the Yoda test builds
 * its own BitField and BitFieldRef elements. Fields named like GAIN::7:0:: are slices, and the
 * parser must join them into one field spanning registers.
 */
using System.IO;
using System.Linq;
using RegisterMapTypes;
using Xunit;

public class RegMapTests
{
    const string Spirit = "http://www.spiritconsortium.org/XMLSchema/SPIRIT/1685-2009";

    static string Field(string name, int offset, int width, string access = "read-write") =>
        $"<spirit:field><spirit:name>{name}</spirit:name><spirit:description>{name} test field</spirit:description>" +
        $"<spirit:bitOffset>{offset}</spirit:bitOffset><spirit:bitWidth>{width}</spirit:bitWidth><spirit:access>{access}</spirit:access></spirit:field>";

    static string Register(string name, string offset, int reset, params string[] fields) =>
        $"<spirit:register><spirit:name>{name}</spirit:name><spirit:displayName>{name}</spirit:displayName>" +
        $"<spirit:addressOffset>{offset}</spirit:addressOffset><spirit:reset><spirit:value>{reset}</spirit:value></spirit:reset>" +
        string.Concat(fields) + "</spirit:register>";

    // Register 0x1000 holds EN (bit 0) and MODE (bits 3:1); GAIN is 12 bits, 7:0 at 0x1001 and 11:8 at 0x1002.
    internal static string IpXact(string baseAddress = "0x1000") =>
        $"<spirit:component xmlns:spirit=\"{Spirit}\"><spirit:memoryMaps><spirit:memoryMap><spirit:addressBlock>" +
        $"<spirit:baseAddress>{baseAddress}</spirit:baseAddress>" +
        Register("CTRL", "0x00", 0x05, Field("EN", 0, 1), Field("MODE", 1, 3)) +
        Register("GAIN_LO", "0x01", 0x34, Field("GAIN::7:0::", 0, 8)) +
        Register("GAIN_HI", "0x02", 0x02, Field("GAIN::11:8::", 0, 4), Field("STATUS", 7, 1, "read-only")) +
        "</spirit:addressBlock></spirit:memoryMap></spirit:memoryMaps></spirit:component>";

    [Fact]
    public void IpXactMapIsParsedAndReadAndWrittenByFieldAndRegister()
    {
        var map = new RegMap(IpXact(), RegMapFileType.PDP);

        // A base of 0x1000 needs two address bytes. Base 0x10 in the next test gives one byte.
        Assert.Equal(AddressWidth.TwoBytes, map.RegisterAddressWidth);
        Assert.Equal(new[] { 0x1000, 0x1001, 0x1002 }, map.AllRegisterAddresses.OrderBy(a => a));
        Assert.Equal(12, map.BitFields["GAIN"].Width);
        // The reset joins GAIN_HI's low nibble 0x2 above GAIN_LO's 0x34, giving 0x234.
        Assert.Equal(0x234, map.BitFields["GAIN"].ResetValue);
        Assert.Equal(AccessType.Read, map.BitFields["STATUS"].AccessType);

        // 0xABC splits into 0xBC for bits 7:0 at 0x1001 and 0xA for bits 11:8 at 0x1002.
        map.SetBitField("GAIN", 0xABC);
        map.GetRegister(0x1001, out byte lo);
        map.GetRegister(0x1002, out byte hi);
        Assert.Equal(0xBC, lo);
        Assert.Equal(0x0A, hi);

        // 0x0B is binary 1011: bit 0 is set, and bits 3:1 read 101.
        map.SetRegister(0x1000, 0x0B); // EN = 1, MODE = 5
        map.GetBitField("EN", out long en);
        map.GetBitField("MODE", out long mode);
        Assert.Equal(1, en);
        Assert.Equal(5, mode);

        // Writing 0x05 replaces only GAIN bits 11:8, while the low byte keeps 0xBC from the field
        // write above. The result is 0x5BC.
        map.SetRegister(0x1002, 0x05);
        map.GetBitField("GAIN", out long gain);
        Assert.Equal(0x5BC, gain);
    }

    [Fact]
    public void UnknownNamesAndBadMapsAreRejected()
    {
        var map = new RegMap(IpXact("0x10"), RegMapFileType.PDP);
        Assert.Equal(AddressWidth.OneByte, map.RegisterAddressWidth);
        Assert.Throws<System.ArgumentException>(() => map.GetBitField("NOPE", out long _));
        // Unknown field names and addresses outside the map both throw ArgumentException rather
        // than returning a default.
        Assert.Throws<System.ArgumentException>(() => map.GetRegister(0x99, out byte _));

        // The test expects a base of 0x100 to be rejected while the map is built.
        Assert.Throws<InvalidDataException>(() => new RegMap(IpXact("0x100"), RegMapFileType.PDP));
        // Without GAIN_HI, GAIN is one slice that claims bits 11:4 while bits 3:0 appear nowhere.
        // The constructor must refuse such a map.
        string lonely = IpXact().Replace(Register("GAIN_HI", "0x02", 0x02, Field("GAIN::11:8::", 0, 4), Field("STATUS", 7, 1, "read-only")), "")
                                .Replace("GAIN::7:0::", "GAIN::11:4::");
        Assert.Throws<InvalidDataException>(() => new RegMap(lonely, RegMapFileType.PDP));
    }

    [Fact]
    public void YodaMapIsParsedWithFieldsSpanningRegisters()
    {
        // Yoda numbers carry Verilog-style prefixes: 'd decimal, 'h hex, 'b binary.
        string bf(string uid, string name, int width, string access = "R/W") =>
            $"<BitField><UID>{uid}</UID><Name>{name}</Name><SWName>{name}</SWName><Description>{name} field</Description>" +
            $"<Width>'d{width}</Width><Access>{access}</Access><Visibility>Public</Visibility></BitField>";
        // As the numbers below bear out, RegOffset is the slice's bit position in its register and
        // BitOffset is its bit position within the field.
        string reference(string uid, int slice, int regOffset, int bitOffset) =>
            $"<BitFieldRef><BF-UID>{uid}</BF-UID><SliceWidth>'d{slice}</SliceWidth><RegOffset>'d{regOffset}</RegOffset><BitOffset>'d{bitOffset}</BitOffset></BitFieldRef>";
        // FREQ takes all of R20 as bits 7:0 and bits 1:0 of R21 as bits 9:8. ON sits at R21 bit 7,
        // and RESERVED at bit 6.
        string xml = "<Root><Properties><AddressWidth>'d8</AddressWidth></Properties><BitFields>" +
            bf("1", "FREQ", 10) + bf("2", "ON", 1) + bf("3", "RESERVED", 1) + "</BitFields>" +
            "<RegisterMap><Address>'h00</Address>" +
            "<Register><SWName>R20</SWName><Address>'h20</Address><ResetValue>'b00000011</ResetValue><Visibility>Public</Visibility>" +
            reference("1", 8, 0, 0) + "</Register>" +
            "<Register><SWName>R21</SWName><Address>'h21</Address><ResetValue>'b10000010</ResetValue><Visibility>Public</Visibility>" +
            reference("1", 2, 0, 8) + reference("2", 1, 7, 0) + reference("3", 1, 6, 0) + "</Register>" +
            "</RegisterMap></Root>";

        var map = new RegMap(xml, RegMapFileType.Yoda);

        Assert.Equal(AddressWidth.OneByte, map.RegisterAddressWidth);
        // RESERVED is parsed from the references but left out of the field list.
        Assert.Equal(new[] { "FREQ", "ON" }, map.BitFields.Keys.OrderBy(k => k));
        Assert.Equal(10, map.BitFields["FREQ"].Width);
        // The reset is R20's 0x03 plus R21 bits 1:0 ('b10, which is 2) placed at field bit 8,
        // giving 0x203.
        Assert.Equal(0x203, map.BitFields["FREQ"].ResetValue);
        map.SetBitField("FREQ", 0x3FF);
        map.SetBitField("ON", 1);
        map.GetRegister(0x21, out byte r21);
        // FREQ bits 9:8 set R21 bits 1:0, ON sets bit 7, and RESERVED bit 6 stays 0, so R21 reads
        // 0x83.
        Assert.Equal(0x83, r21);
    }
}
