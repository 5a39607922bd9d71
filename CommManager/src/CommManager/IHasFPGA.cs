/*
 * Capability for drivers that also report an active FPGA image version.
 */
namespace CommManager
{

    public interface IHasFPGA
    {
        short ActiveFPGAImage { get; }
    }
}
