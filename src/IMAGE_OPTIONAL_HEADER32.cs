using System.Runtime.InteropServices;

namespace acpi_extract
{
    /// <summary>
    /// No field is read: the section table starts FileHeader.SizeOfOptionalHeader bytes after it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct IMAGE_OPTIONAL_HEADER32
    {
    }
}
