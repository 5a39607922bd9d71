/* Stand-in for the Windows USB host layer: the setupapi.dll calls that AUDINT4Comms' CommClass.SearchForDevices
 * makes to find boards. Built into libsetupapi.so, which Mono loads for "setupapi.dll" from beside
 * the assembly. No board is emulated: the device set is always empty, as on Windows with none
 * plugged in, so the search returns an empty list. */
#include <errno.h>
#include <stdint.h>

#define ERROR_NO_MORE_ITEMS 259

static int emptyDeviceSet;

void *SetupDiGetClassDevs(const void *classGuid, const void *enumerator, void *hwndParent, uint32_t flags)
{
    return &emptyDeviceSet;
}

int SetupDiEnumDeviceInterfaces(void *deviceInfoSet, void *deviceInfoData, const void *interfaceClassGuid,
                                uint32_t memberIndex, void *deviceInterfaceData)
{
    errno = ERROR_NO_MORE_ITEMS;
    return 0;
}

int SetupDiDestroyDeviceInfoList(void *deviceInfoSet)
{
    return 1;
}
