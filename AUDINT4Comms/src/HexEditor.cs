using System;
using System.Collections.Generic;
using System.Linq;

namespace AUDINT4Comms
{
    /// <summary>
    /// Carves memory regions into sub-regions so a given address range can be edited alone.
    /// </summary>
    public class HexEditor
    {
        /// <summary>
        /// This function goes into one of the hexreader memory regions and allows the user
        /// to get a specific region of that memory.  Say there are 2000 regions in the original
        /// file, and you need to get a graph of a specific address.  This function will
        /// produce a list of regions to return
        /// </summary>
        /// <param name="region"></param>
        /// <param name="firstRegionSize"></param>
        public List<MemoryRegion> SplitRegion(MemoryRegion region, UInt32 firstRegionSize)
        {

            //check to make sure the requested region size is smaller than the given region and not 0
            if ((firstRegionSize > region.length) || (firstRegionSize < 1))
            {
                //no region is returned
                return null;
            }

            List<MemoryRegion> splitList = new List<MemoryRegion>();

            //a new first region - type is the same, starting address same as parent, full length
            MemoryRegion mrFirst = new MemoryRegion();

            mrFirst.regionType = region.regionType;
            mrFirst.startAddress = region.startAddress;

            for (int index = 0; index < firstRegionSize; index++)
            {
                mrFirst.dataList.Add(region.dataList[index]);
            }

            MemoryRegion mrLast = new MemoryRegion();

            mrLast.regionType = region.regionType;
            // The second part continues directly after the first, e.g. start 0x100 and size 0x10
            // give 0x110.
            mrLast.startAddress = region.startAddress + firstRegionSize;

            for (int index = (int)firstRegionSize; index < region.length; index++)
            {
                mrLast.dataList.Add(region.dataList[index]);
            }

            //add to region list and send back
            splitList.Add(mrFirst);
            splitList.Add(mrLast);

            return splitList;
        }

        /// <summary>
        /// Finds the region holding the range, splits it so the range becomes its own region, and
        /// replaces it in regList. Returns null if the range runs past that region's end.
        /// </summary>
        public MemoryRegion GetRegionAtAddress(List<MemoryRegion> regList, UInt32 address, UInt32 length)
        {
            foreach (MemoryRegion region in regList)
            {
                // Only the first region that holds the address is considered.
                if (address >= region.startAddress && address <= (region.endAddress))
                {
                    if ((region.startAddress == address) && (region.length == length))
                    {
                        //if the passed in region is exactly the passed in region, set it directly
                        return region;
                    }
                    else
                    {
                        //  If the address extends to a point after the end address of the found region, send null
                        if((address + length) > (region.endAddress + 1))
                        {
                            return null;
                        }

                        //  Not exactly the region, so two cases to handle:
                        //      Address is at start but length is short:
                        if(region.startAddress == address)
                        {
                            //split into array of 2 regions
                            List<MemoryRegion> newRegions = SplitRegion(region, (uint)length);

                            //remove old region from list, then add both new regions
                            regList.Remove(region);
                            // Returning right after changing regList keeps the foreach from
                            // resuming over a changed list.
                            regList.AddRange(newRegions);

                            //again analagous to mountains out of a molehill, but it is important that they are ordered right
                            //after this to find the next region address later
                            regList.Sort((x, y) => x.startAddress.CompareTo(y.startAddress));

                            //retrun only the first region, with the desired length
                            return newRegions[0];
                        }

                        //Address starts off in the body, then will fit inside current length
                        //
                        //Split the region, then split the new second part again, adding the first two to the list
                        //   this is like we are getting mountains out of molehills, but it works OK
                        List<MemoryRegion> splitRegion1and2 = SplitRegion(region, (address - region.startAddress));

                        //check if the second region is the desired length
                        if (splitRegion1and2[1].length == length)
                        {
                            //  replace region with the split parts
                            regList.Remove(region);
                            regList.AddRange(splitRegion1and2);

                            //again analagous to mountains out of a molehill, but it is important that they are ordered right
                            //after this to find the next region address later
                            regList.Sort((x, y) => x.startAddress.CompareTo(y.startAddress));

                            //return the second region - this will exactly meet the request
                            return splitRegion1and2[1];
                        }
                        else
                        {
                            //split the second region
                            List<MemoryRegion> splitRegion2and3 = SplitRegion(splitRegion1and2[1], length);

                            //replace region with the split parts
                            regList.Remove(region);
                            regList.Add(splitRegion1and2[0]);
                            regList.AddRange(splitRegion2and3);

                            //again analagous to mountains out of a molehill, but it is important that they are ordered right
                            //after this to find the next region address later
                            regList.Sort((x, y) => x.startAddress.CompareTo(y.startAddress));

                            //return the second region - this will exactly meet the request
                            return splitRegion2and3[0];
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Overwrites the whole region with the string, padded with spaces. Each char is cut to its
        /// low byte, so only single-byte characters survive. Returns false if the string is longer
        /// than the region.
        /// </summary>
        public Boolean WriteStringToRegion(MemoryRegion region, String str)
        {
            if(str.Length > region.length)
            {
                return false;
            }

            //make the string the correct length to fit the region by appending spaces
            str = str.PadRight((int)region.length, ' ');

            for(int index=0; index<region.length; index++)
            {
                region.dataList[index] = (byte)str[index];
            }

            return true;
        }

        /// <summary>
        /// Replaces the region with the same start and end by reg and re-sorts. The method returns
        /// right after changing the list, which keeps the foreach from going on.
        /// </summary>
        public Boolean UpdateRegionInList(List<MemoryRegion> regList, MemoryRegion reg)
        {
            foreach(MemoryRegion region in regList)
            {
                if (region.startAddress == reg.startAddress &&
                    region.endAddress == reg.endAddress)
                {
                    //remove the old
                    regList.Remove(region);

                    //add the new
                    regList.Add(reg);

                    //reorder
                    regList.Sort((x, y) => x.startAddress.CompareTo(y.startAddress));

                    return true;
                }
            }

            //two situations which would not be found:
            //  region beyond the end of the regList - don't want to write outside of I2C memory
            //  region is somewhere in middle but all FF (it shouldn't be in the regList)
            //  either way we should just end here
            return false;
        }


    }
}
