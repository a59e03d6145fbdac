/*
 * Loads a firmware update package from a zip archive. An info.xml manifest with an htc2firmware
 * element supplies the description, the version numbers and the file names, and the named entries
 * are read into a FlashBinary and a FirmwareBinary. All of this happens in the constructor, and
 * the archive is closed when it returns, so the resulting properties hold only in-memory copies.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.ComponentModel;
using System.Xml;
using System.Xml.XPath;
using CalleTro.LordaVex.SollaTo.Core.Firmware;

namespace CalleTro.LordaVex.SollaTo.Core
{
    public class UpdateBundle
    {
        public SoftVersion Version { get; private set; }
        public string Description { get; private set; }
        public FirmwareBinary FirmwareBinary { get; private set; }
        public FlashBinary FlashBinary { get; private set; }

        public UpdateBundle(string path)
        {
            using var zip = ZipFile.OpenRead(path);
            XPathNavigator htc2firmware = null;

            // Read title and version of firmware.
            using (var info = zip.GetEntry("info.xml").Open())
            {
                // DTD processing is prohibited and no resolver is set, so the manifest cannot pull
                // in external content.
                var xml = new XPathDocument(XmlReader.Create(info, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));
                var nav = xml.CreateNavigator();
                htc2firmware = nav.SelectSingleNode("htc2firmware");
            }

            // A missing zip entry, element or attribute gives null and throws
            // NullReferenceException; a non-numeric version throws FormatException from int.Parse.
            Description = htc2firmware.SelectSingleNode("description").Value;
            int major = int.Parse(htc2firmware.SelectSingleNode("major/@version").Value);
            int api = int.Parse(htc2firmware.SelectSingleNode("api/@version").Value);
            int firmware = int.Parse(htc2firmware.SelectSingleNode("firmware/@release").Value);
            int flash = int.Parse(htc2firmware.SelectSingleNode("flash/@release").Value);
            Version = new SoftVersion(major, api, firmware, api, flash);

            // Get api start address and create binary
            int apiStartAddress = (int)new Int32Converter().ConvertFromString(htc2firmware.SelectSingleNode("api/@startaddr").Value);
            var flashFileName = htc2firmware.SelectSingleNode("flash/@file").Value;
            using (var file = zip.GetEntry(flashFileName).Open())
            {
                using (var memory = new MemoryStream())
                {
                    file.CopyTo(memory);
                    // apiStartAddress was read with Int32Converter, which also accepts hex such as
                    // "0x8000" (32768); it is passed to FlashBinary together with the raw bytes of
                    // the entry.
                    FlashBinary = new FlashBinary(memory.ToArray(), apiStartAddress);
                }
            }

            // Get firmware binary
            var firmwareFileName = htc2firmware.SelectSingleNode("firmware/@file").Value;
            using (var file = zip.GetEntry(firmwareFileName).Open())
            {
                using (var memory = new MemoryStream())
                {
                    file.CopyTo(memory);
                    FirmwareBinary = new FirmwareBinary(memory.ToArray());
                }
            }
        }
    }
}
