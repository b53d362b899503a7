/*
 * Laid over the file bytes at the NT header offset; Program checks Signature and
 * FileHeader.Machine before reading any section.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace acpi_extract
{
	[StructLayout(LayoutKind.Sequential)]
	public struct IMAGE_NT_HEADERS32
	{
		
		public UInt32 Signature;
		
		public IMAGE_FILE_HEADER FileHeader;
		
		public IMAGE_OPTIONAL_HEADER32 OptionalHeader;
	}
}
