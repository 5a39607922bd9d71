/*
 * Finds attached devices whose first hardware ID contains one of a set of vendor/product strings,
 * and exchanges fixed 65-byte reports with them through Win32 file handles. SearchForDevices walks
 * the SetupAPI device-interface set for one interface class GUID. It matches each device's
 * hardware ID against the VidPid list given to the constructor and returns the interface path of
 * each match. The caller opens that path with GetFileHandles and passes the read handle to
 * StartReadThread, whose background loop raises UsbRxEvent for every report read. USBHIDWrite
 * sends on the write handle.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.Collections.Generic;
using System.Management;
using System.Runtime.InteropServices;
using System.Threading;

namespace AUDINT4Comms
{
    /// <summary>
    /// Holds the VidPid list used for matching and the class GUID, and raises UsbRxEvent from any
    /// read threads it starts. Handles are passed into each call rather than stored, so one
    /// instance can serve several devices.
    /// </summary>
    public class CommClass
    {
        #region Constants and Structure definitions

        /// <summary>
        /// Win32 flag, access and share values used with SetupDiGetClassDevs and CreateFile.
        /// </summary>
        internal const UInt32 DIGCF_PRESENT = 0x00000002;
        internal const UInt32 DIGCF_DEVICEINTERFACE = 0x00000010;
        internal const Int16 FILE_ATTRIBUTE_NORMAL = 0x80;
        internal const Int16 INVALID_HANDLE_VALUE = -1;
        internal const UInt32 GENERIC_READ = 0x80000000;
        internal const UInt32 GENERIC_WRITE = 0x40000000;
        internal const UInt32 CREATE_NEW = 1;
        internal const UInt32 CREATE_ALWAYS = 2;
        internal const UInt32 OPEN_EXISTING = 3;
        internal const UInt32 FILE_SHARE_READ = 0x00000001;
        internal const UInt32 FILE_SHARE_WRITE = 0x00000002;


        /// <summary>
        /// Device-change message and event codes, plus the filter type used in
        /// DEV_BROADCAST_DEVICEINTERFACE.
        /// </summary>
        internal const UInt32 WM_DEVICECHANGE = 0x0219;
        internal const UInt32 DBT_DEVICEARRIVAL = 0x8000; // system detected a new device
        internal const UInt32 DBT_DEVICEREMOVEPENDING = 0x8003; // about to remove, still available
        internal const UInt32 DBT_DEVICEREMOVECOMPLETE = 0x8004; // device is gone
        internal const UInt32 DBT_CONFIGCHANGED = 0x0018;   // current configuration has changed
        internal const UInt32 DBT_DEVTYP_DEVICEINTERFACE = 5;
        internal const UInt32 DEVICE_NOTIFY_WINDOW_HANDLE = 0x00000000;

        /// <summary>
        /// SetupAPI error codes compared with Marshal.GetLastWin32Error, and the registry property
        /// code that selects hardware IDs.
        /// </summary>
        internal const UInt32 ERROR_SUCCESS = 0;
        internal const UInt32 ERROR_NO_MORE_ITEMS = 259;
        internal const UInt32 SPDRP_HARDWAREID = 0x00000001;



        /// <summary>
        /// Sequential layouts mirror the Win32 structures so they can be passed by ref or copied
        /// with Marshal.StructureToPtr. Each cbSize must be set to the size SetupAPI expects before
        /// the call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct DEV_BROADCAST_DEVICEINTERFACE
        {
            internal UInt32 dbcc_size;
            internal UInt32 dbcc_devicetype;
            internal UInt32 dbcc_reserved;
            internal Guid dbcc_classguid;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct SP_DEVICE_INTERFACE_DATA
        {
            internal UInt32 cbSize;
            internal Guid InterfaceClassGuid;
            internal UInt32 Flags;
            internal UInt32 Reserved;
        }

        /// <summary>
        /// Only the cbSize header is declared. The variable-length path that follows it in native
        /// memory is read by offset in SearchForDevices.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct SP_DEVICE_INTERFACE_DETAIL_DATA
        {
            internal UInt32 cbSize;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct SP_DEVINFO_DATA
        {
            internal UInt32 cbSize;
            internal Guid ClassGuid;
            internal UInt32 DevInst; // DEVINST handle
            internal UInt32 Reserved;
        }


        #endregion Constants and Structure definitions

        /// <summary>
        /// Pairs are checked in list order, and the first pair whose string occurs in a hardware ID
        /// is the one recorded.
        /// </summary>
        List<VidPid> IDList;

        /// <summary>
        /// class constructor
        /// </summary>
        /// <param name="idList">List of Device VID/PID Pairs</param>
        public CommClass(List<VidPid> idList)
        {
            // Only the reference is stored, so later changes the caller makes to the list affect
            // the next search.
            IDList = idList;

            DEV_BROADCAST_DEVICEINTERFACE DevBroadcastDeviceInterface = new DEV_BROADCAST_DEVICEINTERFACE();

            DevBroadcastDeviceInterface.dbcc_devicetype = DBT_DEVTYP_DEVICEINTERFACE;
            // dbcc_size must hold the marshalled size of the structure, as Win32 requires for
            // broadcast headers.
            DevBroadcastDeviceInterface.dbcc_size = (uint)Marshal.SizeOf(DevBroadcastDeviceInterface);
            DevBroadcastDeviceInterface.dbcc_reserved = 0;
            DevBroadcastDeviceInterface.dbcc_classguid = InterfaceClassGuid;
        }

        /// <summary>
        /// Shared by SetupDiGetClassDevs and SetupDiEnumDeviceInterfaces, which both take it by
        /// ref. Field initializers run before the constructor body, so the constructor already sees
        /// this value.
        /// </summary>
        Guid InterfaceClassGuid = new Guid(0x4d1e55b2, 0xf16f, 0x11cf, 0x88, 0xcb, 0x00, 0x11, 0x11, 0x00, 0x00, 0x30);

        /// <summary>
        /// Returns one DeviceSearchResult per matching present interface, or an empty list when
        /// none match. Returns null when the set pointer is zero or any exception is thrown.
        /// Enumeration ends when SetupDiEnumDeviceInterfaces returns false, normally after the last
        /// interface, or after 1000 indexes.
        /// </summary>
        public List<DeviceSearchResult> SearchForDevices()
        {
            List<DeviceSearchResult> Results = new List<DeviceSearchResult>();

            try
            {
                SP_DEVICE_INTERFACE_DATA deviceInterfaceData = new SP_DEVICE_INTERFACE_DATA();
                SP_DEVICE_INTERFACE_DETAIL_DATA deviceInterfaceDetailData = new SP_DEVICE_INTERFACE_DETAIL_DATA();
                SP_DEVINFO_DATA devinfo = new SP_DEVINFO_DATA();

                uint MemberIndex = 0;
                uint propertyType = 0;
                uint propertySize = 0; // returned size from SetupDiGetDeviceRegistryProperty
                uint requiredSize = 0; // returned size from SetupDiGetDeviceRegistryProperty
                IntPtr propertyBuffer = IntPtr.Zero;

                bool IsMyDeviceDetected = false;
                uint BufferSize = 0;
                uint ErrorStatus;

                // DIGCF_PRESENT limits the set to attached devices, and DIGCF_DEVICEINTERFACE
                // makes the GUID an interface class. The set is released with
                // SetupDiDestroyDeviceInfoList.
                IntPtr DeviceInfoSet = SetupDiGetClassDevs(ref InterfaceClassGuid, IntPtr.Zero, IntPtr.Zero, (uint)(DIGCF_DEVICEINTERFACE | DIGCF_PRESENT));
                if (DeviceInfoSet != IntPtr.Zero)
                {
                    do
                    {
                        // Set on every pass because SetupAPI refuses the structure unless cbSize
                        // matches its size.
                        deviceInterfaceData.cbSize = (uint)Marshal.SizeOf(deviceInterfaceData);

                        if (SetupDiEnumDeviceInterfaces(DeviceInfoSet, IntPtr.Zero, ref InterfaceClassGuid, MemberIndex, ref deviceInterfaceData) == true)
                        {
                            ErrorStatus = (uint)Marshal.GetLastWin32Error();
                            if (ErrorStatus == ERROR_NO_MORE_ITEMS)
                            {
                                SetupDiDestroyDeviceInfoList(DeviceInfoSet);
                                return Results;
                            }
                        }
                        else
                        {
                            // Here if the enumeration failed.
                            ErrorStatus = (uint)Marshal.GetLastWin32Error();
                            SetupDiDestroyDeviceInfoList(DeviceInfoSet);
                            return Results;
                        }

                        devinfo.cbSize = (uint)Marshal.SizeOf(devinfo);
                        // Uses the same MemberIndex as the interface enumeration, so the hardware
                        // ID below is read from the device at that position in the set.
                        SetupDiEnumDeviceInfo(DeviceInfoSet, MemberIndex, ref devinfo);

                        // Get the device's hardware ID, which has vendor and product information.

                        SetupDiGetDeviceRegistryProperty(DeviceInfoSet, ref devinfo, SPDRP_HARDWAREID, ref propertyType, IntPtr.Zero, 0, ref propertySize);

                        // Allocate memory for the device's hardware ID property.

                        propertyBuffer = Marshal.AllocHGlobal((int)propertySize);

                        // Retrieve the hardware IDs.

                        SetupDiGetDeviceRegistryProperty(DeviceInfoSet, ref devinfo, SPDRP_HARDWAREID, ref propertyType, propertyBuffer, propertySize, ref requiredSize);

                        // Store the retrieved strings.

                        String PropertyValueString = Marshal.PtrToStringUni(propertyBuffer);
                        // PtrToStringUni stops at the first null character, so only the first
                        // string of the hardware ID multi-string is kept. The native buffer is
                        // freed right after the copy.
                        Marshal.FreeHGlobal(propertyBuffer);

                        // Lowercasing matches the lowercase VidPidString. For example,
                        // USB\VID_1234&PID_00AB becomes usb\vid_1234&pid_00ab, which contains the
                        // string of VidPid(0x1234, 0x00AB).
                        PropertyValueString = PropertyValueString.ToLowerInvariant();

                        // Reset per device so a match from the previous index does not carry over.
                        IsMyDeviceDetected = false;
                        DeviceSearchResult devInfo = new DeviceSearchResult();
                        foreach (var item in IDList)
                        {
                            if (PropertyValueString.Contains(item.VidPidString))
                            {
                                IsMyDeviceDetected = true;
                                devInfo.DeviceIDs = item;
                                break;
                            }
                        }

                        if (IsMyDeviceDetected)
                        {
                            // open the found file
                            deviceInterfaceDetailData.cbSize = (uint)Marshal.SizeOf(deviceInterfaceDetailData);
                            // This first call passes no buffer and only fills BufferSize with the
                            // bytes needed for the detail structure, including its path.
                            SetupDiGetDeviceInterfaceDetail(DeviceInfoSet, ref deviceInterfaceData, IntPtr.Zero, 0, ref BufferSize, IntPtr.Zero);

                            IntPtr detailDataBuffer = IntPtr.Zero;
                            detailDataBuffer = Marshal.AllocHGlobal((int)BufferSize);
                            // cbSize must be the size of the fixed part of the structure as
                            // SetupAPI defines it, not the allocated size. In a 32-bit process it is
                            // 6, a 4-byte DWORD plus one 2-byte WCHAR; in a 64-bit process it is 8.
                            deviceInterfaceDetailData.cbSize = (uint)(IntPtr.Size == 8 ? 8 : 6);
                            // Copies the cbSize header into the start of the native buffer. The
                            // API writes the path after it.
                            Marshal.StructureToPtr(deviceInterfaceDetailData, detailDataBuffer, false);

                            if (SetupDiGetDeviceInterfaceDetail(DeviceInfoSet, ref deviceInterfaceData, detailDataBuffer, BufferSize, IntPtr.Zero, IntPtr.Zero) == true)
                            {
                                // this is the path name
                                IntPtr pDevicePathName = new IntPtr(detailDataBuffer.ToInt64() + 4);
                                // The path starts 4 bytes into the buffer, right after the DWORD
                                // cbSize, as a null-terminated UTF-16 string.
                                devInfo.DevicePath = Marshal.PtrToStringUni(pDevicePathName);
                                Marshal.FreeHGlobal(detailDataBuffer);
                                // Only interfaces whose path could be read are added to the
                                // results.
                                Results.Add(devInfo);
                            }
                            else
                            {
                                // A failed detail read skips this device, and the loop moves on to
                                // the next index.
                                ErrorStatus = (uint)Marshal.GetLastWin32Error();
                                Marshal.FreeHGlobal(detailDataBuffer);
                            }

                        }

                        // The cap of 1000 ends the loop and returns what was found, even if
                        // enumeration never reports an end.
                        MemberIndex++;
                        // prevent an endless loop
                        if (MemberIndex == 1000)
                            break;
                    } while (true);

                    return Results;
                }
                // Reached when SetupDiGetClassDevs returns a zero pointer.
                return null;
            }
            catch
            {
                // Any exception, including from marshalling, discards partial results and returns
                // null.
                return null;
            }
        }

        /// <summary>
        /// SetLastError=true lets Marshal.GetLastWin32Error read the Win32 error after each of
        /// these calls.
        /// </summary>
        [DllImport("setupapi.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        internal static extern IntPtr SetupDiGetClassDevs(
           ref System.Guid ClassGuid,
           IntPtr Enumerator,
           IntPtr hwndParent,
           UInt32 Flags);

        [DllImport("setupapi.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        internal static extern bool SetupDiEnumDeviceInterfaces(
           IntPtr DeviceInfoSet,
           IntPtr DeviceInfoData,
           ref System.Guid InterfaceClassGuid,
           UInt32 MemberIndex,
           ref SP_DEVICE_INTERFACE_DATA DeviceInterfaceData);

        [DllImport("setupapi.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        internal static extern bool SetupDiDestroyDeviceInfoList(
           IntPtr DeviceInfoSet);

        [DllImport("setupapi.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        internal static extern bool SetupDiEnumDeviceInfo(
           IntPtr DeviceInfoSet,
           UInt32 MemberIndex,
           ref SP_DEVINFO_DATA DeviceInterfaceData);

        [DllImport("setupapi.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        internal static extern bool SetupDiGetDeviceRegistryProperty(
           IntPtr DeviceInfoSet,
           ref SP_DEVINFO_DATA DeviceInfoData,
           UInt32 Property,
           ref UInt32 PropertyRegDataType,
           IntPtr PropertyBuffer,
           UInt32 PropertyBufferSize,
           ref UInt32 RequiredSize);

        [DllImport("setupapi.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        internal static extern bool SetupDiGetDeviceInterfaceDetail(
           IntPtr DeviceInfoSet,
           ref SP_DEVICE_INTERFACE_DATA DeviceInterfaceData,
           IntPtr DeviceInterfaceDetailData,
           UInt32 DeviceInterfaceDetailDataSize,
           ref UInt32 RequiredSize,
           IntPtr DeviceInfoData);

        /// <summary>
        /// This overload takes an IntPtr RequiredSize so IntPtr.Zero can be passed when the size is
        /// not wanted.
        /// </summary>
        [DllImport("setupapi.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        internal static extern bool SetupDiGetDeviceInterfaceDetail(
           IntPtr DeviceInfoSet,
           ref SP_DEVICE_INTERFACE_DATA DeviceInterfaceData,
           IntPtr DeviceInterfaceDetailData,
           UInt32 DeviceInterfaceDetailDataSize,
           IntPtr RequiredSize,
           IntPtr DeviceInfoData);

        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern IntPtr RegisterDeviceNotification(
           IntPtr hRecipient,
           IntPtr NotificationFilter,
           UInt32 Flags);

        /// <summary>
        /// Returns a SafeFileHandle, which closes the native handle when it is disposed or
        /// finalized.
        /// </summary>
        [DllImport("Kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern SafeFileHandle CreateFile(
            string lpFileName, UInt32 dwDesiredAccess, UInt32 dwShareMode,
            IntPtr lpSecurityAttributes, UInt32 dwCreationDisposition,
            UInt32 dwFlagsAndAttributes, IntPtr hTemplateFile);

        [DllImport("Kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern bool WriteFile(
            Microsoft.Win32.SafeHandles.SafeFileHandle hFile,
            byte[] lpBuffer,
            uint nNumberOfBytesToWrite,
            ref UInt32 lpNumberOfBytesWritten,
            IntPtr lpOverlapped);

        // Perform a read to an unmanaged array, then copy to an managed array
        [DllImport("Kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern bool ReadFile(
            Microsoft.Win32.SafeHandles.SafeFileHandle hFile,
            System.IntPtr lpBuffer,
            UInt32 nNumberOfBytesToRead,
            ref UInt32 lpNumberOfBytesRead,
            IntPtr lpOverlapped);


        /// <summary>
        /// Raised on the read thread for each report, so handlers run on that thread and not on the
        /// caller's.
        /// </summary>
        public delegate void UsbRxEventHandler(object sender, UsbRxEventArgs e);
        public event UsbRxEventHandler UsbRxEvent;




        /// <summary>
        /// Get file handles
        /// </summary>
        /// <param name="info">device info with device path</param>
        /// <returns></returns>
        public bool GetFileHandles(ref DeviceInfo info)
        {
            // Opens two separate handles on the same path, one for writing and one for reading.
            // Both are stored on info before any check, so they stay there even when false is
            // returned.
            info.WriteHandle =
                CreateFile(info.DevicePath, GENERIC_WRITE, OPEN_EXISTING, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero);
            info.ReadHandle =
                CreateFile(info.DevicePath, GENERIC_READ, OPEN_EXISTING, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero);

            // Success needs both handles non-null and valid.
            if (info.WriteHandle == null || info.ReadHandle == null)
                return false;
            if (info.WriteHandle.IsInvalid || info.ReadHandle.IsInvalid)
                return false;
            return true;
        }


        /// <summary>
        /// function to create a read thread
        /// </summary>
        /// <param name="handle">File handle to read from</param>
        public void StartReadThread(SafeFileHandle handle)
        {
            // The lambda captures the handle, and the thread runs ReadHidData until a read fails.
            Thread thread = new Thread(() => ReadHidData(handle));
            // A background thread, so a blocked read loop does not keep the process alive at exit.
            thread.IsBackground = true;
            thread.Name = "AUDINT4 HID Read";
            thread.Start();
        }

        public bool USBHIDWrite(SafeFileHandle handle, byte[] data)
        {
            uint bytesWritten = 0;
            // Always asks WriteFile for 65 bytes, so data must hold at least 65. The count
            // actually written is not returned.
            return (WriteFile(handle, data, 65, ref bytesWritten, IntPtr.Zero)); // true on success
        }

        // Reads INBuffer to HID device at _readHandle.  Device must already be connected & path opened with CreateFile
        private void ReadHidData(SafeFileHandle readHandle)
        {
            UInt32 bytesRead = 0; // dummy variable for useless dum function
            while (true)
            {
                // A new array for every report, so each event handler gets its own buffer that
                // later reads do not overwrite.
                byte[] buffer = new byte[65];
                // correct error checking, copies HID buffer to INBuffer; why would you need lpOverlapped?????
                if (!ReadFileManagedBuffer(readHandle, buffer, 65, ref bytesRead, IntPtr.Zero))
                {
                    // A failed read ends the loop and so the thread; no event is raised for it.
                    break;
                }
                UsbRxEventArgs e = new UsbRxEventArgs();
                e.handle = readHandle;
                e.data = buffer;
                // The null-conditional call skips raising when no handler is attached, and reading
                // continues either way.
                UsbRxEvent?.Invoke(this, e);

            }
        }

        /// <summary>
        /// Reads into unmanaged memory and copies only the bytes actually read into INBuffer. On a
        /// short read, the rest of INBuffer keeps its prior contents, which is zero for a new
        /// array.
        /// </summary>
        private bool ReadFileManagedBuffer(SafeFileHandle hFile, byte[] INBuffer, UInt32 nNumberOfBytesToRead, ref UInt32 lpNumberOfBytesRead, IntPtr lpOverlapped)
        {
            // Creates an unmanaged pointer of appropriate size
            IntPtr pINBuffer = IntPtr.Zero;
            try
            {
                // The allocation equals the requested count, so INBuffer must be at least that
                // long for the copy.
                pINBuffer = Marshal.AllocHGlobal((Int32)nNumberOfBytesToRead);
                // performs the actual HID read function and copies to the unmanaged pointer
                if (ReadFile(hFile, pINBuffer, nNumberOfBytesToRead, ref lpNumberOfBytesRead, lpOverlapped))
                {
                    // copies unmanaged buffer to managed buffer
                    Marshal.Copy(pINBuffer, INBuffer, 0, (Int32)lpNumberOfBytesRead);
                    Marshal.FreeHGlobal(pINBuffer);
                    return true;
                }
                else
                {
                    Marshal.FreeHGlobal(pINBuffer);
                    return false;
                }
            }
            catch
            {
                // Frees the native buffer only if the exception came after the allocation.
                if (pINBuffer != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(pINBuffer);
                }
                return false;
            }
        }
    }
}
