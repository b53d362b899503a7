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

        public OEMIDBuffer OEMID;

        /// <summary>
        /// Size = 6 reserves six bytes though only one field is declared; read the rest by pointer
        /// from FixedElementField.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 6)]
        [UnsafeValueType]
        public struct OEMIDBuffer
        {
            public Byte FixedElementField;
        }
        public UInt64 OEMTableID;
        public UInt32 OEMRevision;
        public UInt32 CreatorID;
        public UInt32 CreatorRevision;
    }
}
