/*
 * Bundles per-map settings: read and write access-condition collections, registers to skip in
 * batch writes, and four resource sets whose getters are visible only inside this assembly.
 */
using System.Collections.Generic;
using System.Resources;

namespace RegisterMapTypes
{
    public class RegMapResources
    {
        public CommAccessConditionsCollection WriteRegisterConditions { get; } = new CommAccessConditionsCollection();

        public CommAccessConditionsCollection ReadRegisterConditions { get; } = new CommAccessConditionsCollection();

        public List<int> RegistersToSkipInBatchWrite = new List<int>();

        public ResourceSet rsExclusions { internal get; set; }

        public ResourceSet rsRename { internal get; set; }

        public ResourceSet rsRestrictions { internal get; set; }

        public ResourceSet rsIRQBFs { internal get; set; }
    }
}
