using System.Collections.Generic;
using System.Linq;

namespace A3p0Comms
{
    public class HexEditor
    {
        public HexEditor()
        {

        }

        /// <summary>
        /// This takes a memory region and splits it into two regions: the first being of length 
        /// firstRegionSize, and the second being the remainder of the memory region.
        /// </summary>
        /// <param name="region"></param>
        /// <param name="firstRegionSize"></param>
        /// <returns></returns>
        public List<MemoryRegion> SplitRegion(MemoryRegion region, uint firstRegionSize)
        {
            // firstRegionSize must be in 1..region.length, otherwise the result is null. When it
            // equals the length, the second region is empty. Bytes are copied, and the input
            // region is left unchanged.
            if (firstRegionSize > region.length || firstRegionSize < 1)
                return null;

            List<MemoryRegion> ret = new List<MemoryRegion>();
            MemoryRegion firstReg = new MemoryRegion();
            firstReg.regionType = region.regionType;
            firstReg.startAddress = region.startAddress;
            for (int i = 0; i < firstRegionSize; i++)
            {
                firstReg.dataList.Add(region.dataList[i]);
            }

            MemoryRegion secReg = new MemoryRegion();
            secReg.regionType = region.regionType;
            secReg.startAddress = region.startAddress + firstRegionSize;
            for (int i = (int)firstRegionSize; i < region.length; i++)
            {
                secReg.dataList.Add(region.dataList[i]);
            }

            ret.Add(firstReg);
            ret.Add(secReg);

            return ret;
        }

        /// <summary>
        /// This takes a sorted list of memory regions and returns the one that has the start address
        /// contained in the argument "address".  It is somewhat intelligient in that it will output
        /// a subset of an existing region (i.e. if the address of the region start inside a
        /// previously known region, it will split that region up so that the previoulsy known region
        /// start on the requested address boundary.  
        /// 
        /// This also means that any pointers to memory regions are invalidated by running this method.
        /// </summary>
        /// <param name="regList"></param>
        /// <param name="address"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public MemoryRegion GetRegionAtAddress(List<MemoryRegion> regList, uint address, uint length)
        {
            MemoryRegion ret = null;
            foreach (MemoryRegion reg in regList)
            {
                if (address >= reg.startAddress && address <= reg.endAddress)
                {
                    if (reg.startAddress == address && reg.length == length)
                    {
                        ret = reg;
                        break;
                    }


                    // The requested range must lie inside a single region; it is never joined
                    // across neighbouring regions.
                    if (address + length > reg.endAddress + 1)
                    {
                        ret = null;
                        break;
                    }

                    if (reg.startAddress == address)
                    {
                        List<MemoryRegion> splitReg = SplitRegion(reg, length);
                        regList.Remove(reg);
                        regList.AddRange(splitReg);
                        regList = regList.OrderBy(o => o.startAddress).ToList();
                        ret = splitReg[0];
                        break;
                    }

                    // Example: a region at 0x100 with 16 bytes, asked for address 0x104 and length
                    // 4. It first splits into 0x100 (4 bytes) and 0x104 (12 bytes). The second
                    // part then splits into 0x104 (4 bytes), which is returned, and 0x108 (8
                    // bytes).
                    List<MemoryRegion> sReg = SplitRegion(reg, address - reg.startAddress);
                    if (sReg[1].length == length)
                    {
                        regList.Remove(reg);
                        regList.AddRange(sReg);
                        regList = regList.OrderBy(o => o.startAddress).ToList();
                        ret = sReg[1];
                        break;
                    }

                    List<MemoryRegion> sReg2 = SplitRegion(sReg[1], length);
                    regList.Remove(reg);
                    regList.Add(sReg[0]);
                    regList.AddRange(sReg2);
                    regList = regList.OrderBy(o => o.startAddress).ToList();
                    ret = sReg2[0];
                    break;
                }
            }

            if (ret == null)
                return null;

            return ret;
        }

        /// <summary>
        /// Each char is stored as the low 8 bits of its UTF-16 code unit. The string is padded with
        /// spaces to fill the region, and a string longer than the region returns false. An empty
        /// string fills the region with spaces.
        /// </summary>
        public bool WriteStringToRegion(MemoryRegion region, string str)
        {
            // Pad with spaces to match the region's size:
            if (str.Length > region.length)
                return false;

            str = str.PadRight((int)region.length);
            for (int i = 0; i < region.length; i++)
            {
                region.dataList[i] = (byte)str[i];
            }

            return true; 
        }

        /// <summary>
        /// Replaces the entry with the same start and end address, or returns false if none
        /// matches. The method returns right after Remove, so the foreach never continues over the
        /// modified list.
        /// </summary>
        public bool UpdateRegionInList(List<MemoryRegion> regList, MemoryRegion reg)
        {
            foreach (MemoryRegion r in regList)
            {
                if (r.startAddress == reg.startAddress)
                {
                    if (r.endAddress == reg.endAddress)
                    {
                        regList.Remove(r);
                        regList.Add(reg);
                        regList = regList.OrderBy(o => o.startAddress).ToList();
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
