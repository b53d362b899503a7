using System;
using System.Runtime.CompilerServices;

namespace acpi_extract
{
    class Program
    {

        /// <summary>
        /// Machine values from the file header; an image whose machine field matches one of these
        /// is treated as an ARM target.
        /// </summary>
        public const UInt16 IMAGE_FILE_MACHINE_THUMB = 0x01c2;
        public const UInt16 IMAGE_FILE_MACHINE_ARM = 0x1c0;
        public const UInt16 IMAGE_FILE_MACHINE_ARMV7 = 0x1c4;

        /// <summary>
        /// The two bytes "MZ" read as a little-endian UInt16 at file offset zero.
        /// </summary>
        public const UInt16 IMAGE_DOS_SIGNATURE = 0x5A4D;

    }
}
