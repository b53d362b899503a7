/*
 * Builds minimal PE images in memory, runs the program's entry point on them in a fresh temporary
 * directory, and checks its exit code and the files it leaves. Image wraps tables made by Table in
 * one section's raw data.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace acpi_extract.Tests
{
    public class ProgramTests
    {
        static byte[] Image(UInt16 machine, byte[] raw)
        {
            var image = new byte[0x200 + raw.Length];
            "MZ"u8.CopyTo(image);
            // e_lfanew is 0x40, so the PE signature sits at 0x40 and the file header at 0x44.
            image[0x3C] = 0x40;
            "PE"u8.CopyTo(image.AsSpan(0x40));
            BitConverter.TryWriteBytes(image.AsSpan(0x44), machine);
            image[0x46] = 1;
            // SizeOfOptionalHeader 0xE0 puts the section table at 0x44 + 20 + 0xE0 = 0x138.
            image[0x54] = 0xE0;
            // SizeOfRawData and PointerToRawData of the single section point at raw, copied to
            // 0x200.
            BitConverter.TryWriteBytes(image.AsSpan(0x138 + 16), raw.Length);
            BitConverter.TryWriteBytes(image.AsSpan(0x138 + 20), 0x200);
            raw.CopyTo(image, 0x200);
            return image;
        }

        static byte[] Table(string signature, int length, int checksumError = 0)
        {
            var table = new byte[length];
            Encoding.ASCII.GetBytes(signature).CopyTo(table, 0);
            BitConverter.TryWriteBytes(table.AsSpan(4), length);
            for (int i = 10; i < length; i++)
                table[i] = (byte)(i * length);
            // table[9] is still zero here, so afterwards all bytes sum to checksumError mod 256;
            // zero means a valid checksum.
            table[9] = (byte)(checksumError - table.Sum(b => b));
            return table;
        }

        static string[] Run(byte[] file, int expected)
        {
            // A new empty directory means the listing holds only image.efi and outputs.
            Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
            File.WriteAllBytes("image.efi", file);
            Assert.Equal(expected, typeof(ACPI_HEADER).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "image.efi" } }));
            return Directory.GetFiles(".").Select(f => Path.GetFileName(f)).Order(StringComparer.Ordinal).ToArray();
        }

        [Fact]
        public void WritesEachValidTableOfAnArmImage()
        {
            byte[] dsdt = Table("DSDT", 60), ssdt = Table("SSDT", 44), ssdt1 = Table("SSDT", 36);
            // The SSDT with checksum error 1 must be skipped.
            var raw = new byte[3].Concat(dsdt).Concat(Table("SSDT", 50, 1)).Concat(ssdt).Concat(ssdt1).ToArray();
            // The second valid SSDT becomes SSDT1.aml instead of overwriting SSDT.aml.
            Assert.Equal(new[] { "DSDT.aml", "SSDT.aml", "SSDT1.aml", "image.efi" }, Run(Image(0x1c2, raw), 0));
            Assert.Equal(dsdt, File.ReadAllBytes("DSDT.aml"));
            Assert.Equal(ssdt, File.ReadAllBytes("SSDT.aml"));
            Assert.Equal(ssdt1, File.ReadAllBytes("SSDT1.aml"));
        }

        [Fact]
        public void RefusesAnX86ImageAndAFileWithoutMZ()
        {
            Assert.Equal(new[] { "image.efi" }, Run(Image(0x14c, Table("DSDT", 60)), 1));
            Assert.Equal(new[] { "image.efi" }, Run(Encoding.ASCII.GetBytes("just some text, no image here"), 1));
        }
    }
}
