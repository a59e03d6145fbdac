/*
 * Builds a throwaway update package in the system temp folder so tests can hand a real zip path to
 * code that reads packages. Create writes info.xml (unless withInfo is false), then firmware.bin
 * and flash.bin through Add, and returns the path. The archive is disposed before the path is
 * returned, so the file on disk is complete when a test opens it.
 */
using System.IO;
using System.IO.Compression;
using System.Text;

namespace CalleTro.LordaVex.SollaTo.Core.Tests
{
    /// <summary>
    /// Writes an update package (.htc): a zip with info.xml and the two binaries it names.
    /// </summary>
    static class TestPackage
    {
        public static string Create(byte[] firmware, byte[] flash, string startAddress, bool withInfo = true)
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".htc");
            using (var zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                if (withInfo)
                {
                    // startAddress is pasted into the XML attribute as is, so callers pass plain
                    // text such as "0x10000".
                    Add(zip, "info.xml", Encoding.UTF8.GetBytes(
                        "<htc2firmware><description>Test package</description><major version=\"1\" />" +
                        "<api version=\"2\" startaddr=\"" + startAddress + "\" />" +
                        "<firmware release=\"3\" file=\"firmware.bin\" /><flash release=\"4\" file=\"flash.bin\" /></htc2firmware>"));
                }
                Add(zip, "firmware.bin", firmware);
                Add(zip, "flash.bin", flash);
            }
            return path;
        }

        private static void Add(ZipArchive zip, string name, byte[] data)
        {
            // Disposing the entry stream ends this entry; in Create mode a ZipArchive lets only
            // one entry be open at a time.
            using (var stream = zip.CreateEntry(name).Open())
            {
                stream.Write(data, 0, data.Length);
            }
        }
    }
}
