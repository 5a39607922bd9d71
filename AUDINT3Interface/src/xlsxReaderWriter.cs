/*
 * Both methods return true without reading filePath or changing the packets and sequences arrays
 * passed by reference.
 */
using AUDINT3Comms;
using System.Windows.Forms;

namespace AUDINT3Interface
{
    class xlsxReaderWriter
    {
        public bool importNVMDataFromXlsx(string filePath,ref NVMPacket[] packets,ref NVMSequence[] sequences)
        {
            return true;
        }

        public bool exportNVMDataToXlsx(string filePath,ref NVMPacket[] packets,ref NVMSequence[] sequences)
        {
            return true;
        }
    }
}
