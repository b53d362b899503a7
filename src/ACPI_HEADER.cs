using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


namespace acpi_extract
{
    /// <summary>
    /// Sequential layout mirrors the 36-byte table header, so a raw read maps fields by offset.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public unsafe struct ACPI_HEADER
    {
        public UInt32 Signature;
        public UInt32 Length;
        public Byte Revision;
        public Byte Checksum;

        /// <summary>
        /// Six bytes; the field reads as a pointer to the first, so pass it with a length of 6.
        /// </summary>
        public fixed Byte OEMID[6];
        public UInt64 OEMTableID;
        public UInt32 OEMRevision;
        public UInt32 CreatorID;
        public UInt32 CreatorRevision;
    }
}
