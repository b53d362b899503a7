/*
 * Saves each checksum-valid ACPI table found inside the sections of an ARM PE image as an .aml
 * file in the current directory. After checking the DOS header, NT signature and machine type,
 * Main tests every byte offset of each section's raw data as a table header, skipping past each
 * match.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace acpi_extract
{
    class Program
    {

        public const UInt16 IMAGE_FILE_MACHINE_THUMB = 0x01c2;
        public const UInt16 IMAGE_FILE_MACHINE_ARM = 0x1c0;
        public const UInt16 IMAGE_FILE_MACHINE_ARMV7 = 0x1c4;

        public const UInt16 IMAGE_DOS_SIGNATURE = 0x5A4D;

        static unsafe int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.WriteLine("Usage: acpi_extract <image>");
                return 1;
            }
            Byte[] data = File.ReadAllBytes(args[0]);
            fixed (Byte* image = data)
            {
                // Offset 0x3C holds the NT header offset; -1 marks a file too short to have it,
                // which the check below rejects.
                Int32 lfanew = data.Length >= 0x40 ? *(Int32*)(image + 0x3C) : -1;
                var nt = (IMAGE_NT_HEADERS32*)(image + lfanew);
                // Ordered so each read is bounded by an earlier test: length before the DOS
                // fields, offset range before nt is dereferenced.
                if (data.Length < 0x40 || *(UInt16*)image != IMAGE_DOS_SIGNATURE
                    || lfanew < 0 || lfanew > data.Length - sizeof(IMAGE_NT_HEADERS32)
                    || nt->Signature != 0x00004550
                    || (nt->FileHeader.Machine != IMAGE_FILE_MACHINE_THUMB
                        && nt->FileHeader.Machine != IMAGE_FILE_MACHINE_ARM
                        && nt->FileHeader.Machine != IMAGE_FILE_MACHINE_ARMV7))
                {
                    Console.WriteLine($"Not an ARM PE image: {args[0]}");
                    return 1;
                }
                // Section headers follow the optional header at the size the file header declares,
                // not at the struct's size.
                var section = (IMAGE_SECTION_HEADER*)((Byte*)&nt->OptionalHeader + nt->FileHeader.SizeOfOptionalHeader);
                var written = new Dictionary<string, int>();
                for (int i = 0; i < nt->FileHeader.NumberOfSections; i++, section++)
                {
                    // Clipped so a section claiming more raw data than the file holds is not read
                    // past the array.
                    long end = Math.Min((long)section->PointerToRawData + section->SizeOfRawData, data.Length);
                    for (long p = section->PointerToRawData; p + sizeof(ACPI_HEADER) <= end; p++)
                    {
                        var table = (ACPI_HEADER*)(image + p);
                        string signature = Encoding.ASCII.GetString((Byte*)&table->Signature, 4);
                        if (!signature.All(c => char.IsAsciiLetterUpper(c) || char.IsAsciiDigit(c) || c == '_')
                            || table->Length < sizeof(ACPI_HEADER) || table->Length > end - p)
                            continue;
                        // Byte addition wraps, so this is the sum modulo 256, which must be zero.
                        Byte sum = 0;
                        for (long k = 0; k < table->Length; k++)
                            sum += image[p + k];
                        if (sum != 0)
                            continue;
                        // Repeated signatures get a counter suffix: a first FACP writes FACP.aml,
                        // a second FACP1.aml.
                        written.TryGetValue(signature, out int count);
                        written[signature] = count + 1;
                        string name = (count == 0 ? signature : signature + count) + ".aml";
                        File.WriteAllBytes(name, data[(int)p..(int)(p + table->Length)]);
                        Console.WriteLine($"{name} {table->Length} {Encoding.ASCII.GetString(table->OEMID, 6)} {Encoding.ASCII.GetString((Byte*)&table->OEMTableID, 8)}");
                        // One short of the length because the loop's p++ then lands on the byte
                        // just past the table.
                        p += table->Length - 1;
                    }
                }
            }
            return 0;
        }

    }
}
