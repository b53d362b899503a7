/*
 * Pairs a relative virtual address with a size in bytes, in sequential layout.
 */
using System;
using System.Runtime.InteropServices;

namespace acpi_extract
{
    [StructLayout(LayoutKind.Sequential)]
    public struct IMAGE_DATA_DIRECTORY
    {
        public UInt32 VirtualAddress;
        public UInt32 Size;
    }
}
