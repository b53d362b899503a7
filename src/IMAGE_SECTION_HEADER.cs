/*
 * Describes one section of a PE image: its name, its sizes and where its raw data sits in the
 * file.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


namespace acpi_extract
{
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct IMAGE_SECTION_HEADER
    {
        /// <summary>
        /// Eight bytes; the name has no terminator when all eight are used.
        /// </summary>
        public fixed Byte Name[8];

        /// <summary>
        /// PhysicalAddress and VirtualSize share offset 0, so they are two names for the same four
        /// bytes.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public struct _Misc
        {
            [FieldOffset(0)]
            public UInt32 PhysicalAddress;
            [FieldOffset(0)]
            public UInt32 VirtualSize;
        }
        
        public _Misc Misc;
        public UInt32 VirtualAddress;
        public UInt32 SizeOfRawData;
        /// <summary>
        /// Program scans from this file offset for SizeOfRawData bytes, clipped to the file's
        /// length.
        /// </summary>
        public UInt32 PointerToRawData;
        public UInt32 PointerToRelocations;
        public UInt32 PointerToLinenumbers;
        public UInt16 NumberOfRelocations;
        public UInt16 NumberOfLinenumbers;
        public UInt32 Characteristics;

    }
}
