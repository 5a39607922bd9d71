/*
 * Configures and starts the evaluation-kit GUI for one device family. Main loads resource sets
 * that adjust register-map handling and builds lists of register addresses. It hands a
 * register-map file and those lists to an EVKitGUI, sets ID, OTP and supply-limit values, attaches
 * a block diagram and an interrupt form, then runs the GUI as the main window.
 * Gui_DUTPDPFileNeeded is subscribed to the GUI's RegMapFileNeeded event, so the GUI calls it
 * later with a byte and gets back the register-map file contents to load.
 */
using System;
using System.Resources;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

using RegisterMapTypes;
using VELVITRA;
using EVKitGUILibrary;

namespace VELVITRA
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // Both calls must come before any form is created, which is why they precede building
            // the EVKitGUI.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            #region register map config
            // Each set is fetched with createIfNotExists and tryParents true, so entries missing
            // for the current culture fall back to parent-culture resources.
            RegMapResources regResources = new RegMapResources
            {
                rsExclusions = Exclusions.ResourceManager.GetResourceSet(System.Globalization.CultureInfo.CurrentCulture, true, true),
                rsRename = Rename.ResourceManager.GetResourceSet(System.Globalization.CultureInfo.CurrentCulture, true, true),
                rsRestrictions = Restrictions.ResourceManager.GetResourceSet(System.Globalization.CultureInfo.CurrentCulture, true, true),
                rsIRQBFs = IRQBitFields.ResourceManager.GetResourceSet(System.Globalization.CultureInfo.CurrentCulture, true, true)
            };

            // Enumerable.Range takes a start and a count, so end - start + 1 makes the range
            // inclusive: 0x3002 through 0x3FEB is 4074 addresses, and adding 0x29F0 gives 4075.
            List<int> testRegisters = Enumerable.Range(0x3002, 0x3FEB - 0x3002 + 1).ToList();
            testRegisters.Add(0x29F0);
            #endregion
            #region GUI config
            EVKitGUI gui = new EVKitGUI();
            // This same list object is passed again to the Test Registers tab below.
            gui.AddRegMapFile(Properties.Resources.hz32_08_15_24_ipxact, RegMapFileType.PDP, CommManager.RegisterSpace.DUT, regResources, testRegisters);
            gui.RevIDAddress = 0x3FFF;
            gui.DevIDAddresses = new int[] { 0x3FFE, 0x3FFD };
            gui.TestModeRegister = 0x3FFF;
            gui.ENBitName = "EN";  // use with LDO (valid DUT PDPs)
            gui.RSTBitName = "RST"; // use with LDO (valid DUT PDPs)
            gui.ValidDUTAddresses = new byte[] {0x70,
                                                0x72,
                                                0x74,
                                                0x76,
                                                0x78,
                                                0x7A,
                                                0x7C,
                                                0x7E};
            // Inclusive range 0x3049 through 0x3054, which is 12 registers.
            gui.OTPRegisters = Enumerable.Range(0x3049, 0x3054 - 0x3049 + 1).ToList();

            gui.RegMapFileNeeded += new EVKitGUI.DUTPDPFileNeededDelegate(Gui_DUTPDPFileNeeded);

            FormDiagramHZ32 blockDiagram = new FormDiagramHZ32();
            gui.SetupBlockDiagram(blockDiagram);
            // The interrupt form is built from EVKitGUI.DUTRegMap.IRQBitFields, which is read only
            // after the register-map file has been added above.
            gui.SetupInterruptStatus(new InterruptRawStateFlagEnClrForm(EVKitGUI.DUTRegMap.IRQBitFields));
            // One address, 0x1000, then the block 0x2000 through 0x28AF (2224 addresses).
            List<int> controlRegisters = Enumerable.Range(0x1000, 1).ToList();
            controlRegisters.AddRange(Enumerable.Range(0x2000, 0x28AF - 0x2000 + 1));
            // Remove runs after the range is added, so 0x23F0 is dropped from it. Removing it
            // earlier would leave it in the list. List.Remove deletes only the first match.
            controlRegisters.Add(0x29F1); controlRegisters.Remove(0x23F0);
            controlRegisters.AddRange(Enumerable.Range(0x29FD, 3));
            // Adds 0x3FFD through 0x3FFF, the same addresses set above for the revision, device ID
            // and test mode registers.
            controlRegisters.AddRange(Enumerable.Range(0x3FFD, 3));
            gui.AddRegisterMapTab("Control Registers", CommManager.RegisterSpace.DUT, false, controlRegisters);
            gui.AddRegisterMapTab("Test Registers", CommManager.RegisterSpace.DUT, true, testRegisters);

            // Release notes
            gui.ReleaseNotesFileName = "RevisionHistory_VELVITRA.txt";
            gui.ReleaseNotesInternalFileName = "RevisionHistory_VELVITRA_Internal.txt";

            // GUI related web links
            gui.JiraWebLink = "https://jira.devhost.example/browse/MAEVKSW-423"; //stereo project
            gui.RegmapWebLink = "https://contour.devhost.example/contour//perspective.req?projectId=3328&docId=20721080";
            gui.BoardTrackerWebLink = "https://contour.devhost.example/contour//perspective.req?projectId=3328&docId=20720656";
            gui.EvkitHardwareWebLink = "https://contour.devhost.example/contour//perspective.req?projectId=3328&docId=20720657";

            // default modifications to supply limits
            gui.AI3SupplyLimits.DVDD.max = 1.89; // maximum supply for this device
            gui.AI3SupplyLimits.AVDD.max = 1.89;

            Assembly executingAssembly = typeof(Program).Assembly;

            // Indexing [0] throws if the attribute is absent, so this depends on the AssemblyTitle
            // and AssemblyDescription attributes declared in this assembly.
            AssemblyTitleAttribute assemblyTitleAttr = (executingAssembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false)[0] as AssemblyTitleAttribute);
            AssemblyDescriptionAttribute assemblyDescriptionAttr = (executingAssembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false)[0] as AssemblyDescriptionAttribute);

            gui.SetGUITitleText(assemblyTitleAttr.Title, assemblyDescriptionAttr.Description);
            #endregion

            // Blocks until the GUI form closes, which ends the program.
            Application.Run(gui);
        }

        /// <summary>
        /// Called when a new PDP has been found.
        /// This finds the correct register map file for the given PDP and adds it to the GUI
        /// </summary>
        private static List<string> Gui_DUTPDPFileNeeded(byte arg, out RegisterMapTypes.RegMapFileType fileType)
        {
            // The out parameter must be assigned on every path, so it is set once before the
            // branches.
            fileType = RegMapFileType.PDP;

            // Only 0x40 and 0x41 select older files. 0x42 and any other value get the same file
            // loaded at startup.
            if (arg == 0x40) // HZ32 support
            {
                return new List<string> { Properties.Resources.hz32_01_19_23_ipxact };
            }
            else if (arg == 0x41) // HZ32/HZ12 A0 support
            {
                return new List<string> { Properties.Resources.hz32_11_09_23_ipxact };
            }
            else if (arg == 0x42) // HZ32/HZ12 A1 support
            {
                return new List<string> { Properties.Resources.hz32_08_15_24_ipxact };
            }
            else // default to newest one
            {
                return new List<string> { Properties.Resources.hz32_08_15_24_ipxact };
            }
        }
    }
}
